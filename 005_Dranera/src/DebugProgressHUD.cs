/*
 * Draws a text label centered on screen with immediate-mode GUI while visible. Show switches it on
 * and substitutes a default text if none was set; Hide switches it off.
 */
using UnityEngine;

public class DebugProgressHUD : LazyPersistentSingleton<DebugProgressHUD>
{
    private const float width = 100;
    private const float height = 100;

    private bool isVisible = false;
    
    public string Text { get; set; }

    public void Show()
    {
        isVisible = true;

        if (string.IsNullOrEmpty(Text))
        {
            Text = "LOADING...";
        }
    }

    public void Hide()
    {
        isVisible = false;
    }

    protected void OnGUI()
    {
        if (isVisible)
        {
            // Centers the 100x100 area on screen. For example, a screen width of 1920 gives x =
            // (1920 - 100) / 2 = 910.
            GUILayout.BeginArea(new Rect((Screen.width - width) / 2, (Screen.height - height) / 2, width, height));
            GUILayout.Label(Text);
            GUILayout.EndArea();
        }
    }
}
