using UnityEngine;

/// <summary>
/// The screen that covers the game while a scene or a battle is loading. It outlives scene loads
/// and hides when a scene has loaded; Show and Hide switch its screen object and write the change
/// to the log.
/// </summary>
public class LoadingScreen : PersistentGenericSingleton<LoadingScreen>
{
    [SerializeField]
    private GameObject screen;

    public void Show()
    {
        SetVisible(true);
    }

    public void Hide()
    {
        SetVisible(false);
    }

    private void OnLevelWasLoaded(int level)
    {
        Hide();
    }

    /// <summary>
    /// A loading screen created on demand has no screen object and only writes the log.
    /// </summary>
    private void SetVisible(bool isVisible)
    {
        Logger.Log(isVisible ? "Loading screen shown" : "Loading screen hidden", "UI", 2);
        if (screen != null)
        {
            screen.SetActive(isVisible);
        }
    }
}
