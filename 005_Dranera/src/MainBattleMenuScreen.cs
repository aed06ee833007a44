using UnityEngine;

/// <summary>
/// Enables the battle presenter after the base Show and disables it after the base Hide, so it runs
/// only while this screen is visible.
/// </summary>
public class MainBattleMenuScreen : MenuScreen
{
    [SerializeField]
    private BattlePresenter battlePresenter;

    public override void Show()
    {
        base.Show();
        this.battlePresenter.Enable();
    }

    public override void Hide()
    {
        base.Hide();
        this.battlePresenter.Disable();
    }
}
