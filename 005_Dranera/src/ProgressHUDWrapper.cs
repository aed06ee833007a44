/// <summary>
/// Wraps the Android native progress dialog in a static Show/Hide pair. A static flag turns
/// repeated Show or Hide calls into no-ops until the opposite call is made, and each call is logged
/// first.
/// </summary>
public class ProgressHUDWrapper
{
    private const string HUD_KEY = "HUDLoading";

    private static bool isVisible = false;

    public static void Show()
    {
        Logger.Log(
            "Show loading progress. Is visible: " + isVisible, 
            "UNGROUPED", 
            2);

        if (!isVisible)
        {
            isVisible = true;
            // The message is looked up in the localization table, and the dialog title is left
            // empty.
            var message = Loc.GetTranslation("LoadingScreen", HUD_KEY);
            EtceteraAndroid.showProgressDialog(string.Empty, message);
        }
    }

    public static void Hide()
    {
        Logger.Log(
            "Hide loading progress. Is visible: " + isVisible, 
            "UNGROUPED", 
            2);
        
        if (isVisible)
        {
            isVisible = false;
            EtceteraAndroid.hideProgressDialog();
        }
    }
}
