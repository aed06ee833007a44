/// <summary>
/// The notification that outlives scene loads, used for connection and server issues.
/// </summary>
public class CustomNotificationWindow : PopupCustomNotification
{
    /// <summary>
    /// With closeAfterProcessing false the button does not close the window.
    /// </summary>
    public void Show(string windowCaption, string message, string buttonText, bool closeAfterProcessing)
    {
        Show(windowCaption, message, buttonText, null, closeAfterProcessing);
    }
}
