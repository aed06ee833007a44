using UnityEngine;

/// <summary>
/// Keeps the setup presenter active only while this screen is shown, enabling it after base Show
/// and disabling it after base Hide.
/// </summary>
public sealed class SetupBattleMenuScreen : MenuScreen
{
    [SerializeField]
    private SetupBattlePresenter setupBattlePresenter;

    public override void Show()
    {
        base.Show();
        this.setupBattlePresenter.Enable();
    }

    public override void Hide()
    {
        base.Hide();
        this.setupBattlePresenter.Disable();
    }
}
