using UnityEngine;

/// <summary>
/// One screen of the menu; MenuScreensController shows one at a time. Show activates the screen's
/// GameObject and Hide deactivates it.
/// </summary>
public class MenuScreen : MonoBehaviour
{
    /// <summary>
    /// Whether the camera may be moved by gestures while this screen is shown.
    /// </summary>
    public virtual bool IsGestureNavigationEnabled
    {
        get { return true; }
    }

    protected MenuScreensController ScreensController
    {
        get { return MenuScreensController.Instance; }
    }

    protected virtual void Awake()
    {
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
}
