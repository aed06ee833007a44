using UnityEngine;

/// <summary>
/// The world map with the opponents, the campaign and the farm missions. It asks for new opponents
/// on every Show unless IsRescanNecessary was cleared before; Show sets it again for the next time.
/// </summary>
public class OpponentSelectionScreen : MenuScreen
{
    [SerializeField]
    private OpponentSelectionViewPresenter presenter;

    private bool isRescanNecessary = true;

    public bool IsRescanNecessary
    {
        get { return isRescanNecessary; }
        set { isRescanNecessary = value; }
    }

    public override void Show()
    {
        base.Show();
        presenter.EnableView(isRescanNecessary);
        isRescanNecessary = true;
    }

    public override void Hide()
    {
        base.Hide();
        presenter.DisableView();
    }
}
