/// <summary>
/// Test harness for Unity Ads. On Awake, if the platform is supported, it enables precaching and
/// initializes ads in test mode; otherwise it records and logs a not-supported message. Each OnGUI
/// pass draws a button labelled by Advertisement.isReady(null). Pressing the button shows an ad
/// with the game paused. Each result is appended to output, logged, and shown as a label.
/// </summary>
public class TestUnityAds : UnityEngine.MonoBehaviour
{
    string output;

    void Awake()
    {
        // Initialize Ad System
        if (UnityEngine.Advertisements.Advertisement.isSupported)
        {
            UnityEngine.Advertisements.Advertisement.allowPrecache = true;
            UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", true);     // Enable Test Mode
        }
        else
        {
            output += "Platform not supported";
            UnityEngine.Debug.Log("Platform not supported");
        }
    }

    void OnGUI()
    {
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 10, 150, 50), UnityEngine.Advertisements.Advertisement.isReady(null) ? "Show Ad" : "Waiting..."))
        {
            UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
            options.pause = true;
            options.resultCallback = result =>
            {
                output += "\n" + result.ToString();
                UnityEngine.Debug.Log(result.ToString());
            };
            UnityEngine.Advertisements.Advertisement.Show(null, options);
        }

        UnityEngine.GUILayout.Label(output);
    }
}
