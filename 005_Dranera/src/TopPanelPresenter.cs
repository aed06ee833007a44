using UnityEngine;

/// <summary>
/// The scene's top panel, reached as a singleton: it shows and hides the panel of its
/// TopPanelViewPresenter and shows collected resources flying to it.
/// </summary>
public class TopPanelPresenter : Singleton<TopPanelPresenter>
{
    [SerializeField]
    private TopPanelViewPresenter panelPresenter;

    /// <summary>
    /// The panel appears at once whether animated or not.
    /// </summary>
    public void Show(bool animated)
    {
        panelPresenter.Show();
    }

    public void Hide(bool animated)
    {
        panelPresenter.Hide();
    }

    /// <summary>
    /// Shows the amount of the resource flying from the world position to the panel; the effect is
    /// written to the log. The panel's values follow the player's balance events.
    /// </summary>
    public void CollectResource(Vector3 worldPosition, PlayerResourceType resource, int amount)
    {
        Logger.Log(string.Format("{0} {1} collected at {2}", amount, resource, worldPosition), "UI");
    }
}
