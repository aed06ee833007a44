using System;
using UnityEngine;

/// <summary>
/// Popups shared by every scene. The notification window is the one set in the scene, or else the
/// one found among the loaded objects.
/// </summary>
public class CommonPopupManager : PersistentGenericSingleton<CommonPopupManager>
{
    [SerializeField]
    private PopupCustomNotification customNotificationWindow;

    public PopupCustomNotification CustomNotificationWindow
    {
        get
        {
            if (customNotificationWindow == null)
            {
                customNotificationWindow = (PopupCustomNotification)FindObjectOfType(typeof(PopupCustomNotification), true);
            }

            return customNotificationWindow;
        }
    }

    /// <summary>
    /// Tells that the connection is lost; onRetry runs when the player closes the notification.
    /// </summary>
    public void ShowNoConnectionPopup(Action onRetry)
    {
        CustomNotificationWindow.Show(
            GetTranslation("NoConnectionTitle"),
            GetTranslation("NoConnectionText"),
            GetTranslation("NoConnectionButton"),
            onRetry);
    }

    private string GetTranslation(string key)
    {
        return Loc.GetTranslation("ErrorMessages", key);
    }
}
