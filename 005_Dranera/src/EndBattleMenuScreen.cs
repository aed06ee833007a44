/*
 * Shows the screen, then has its presenter fill it from the battle result.
 */
using UnityEngine;

public sealed class EndBattleMenuScreen : MenuScreen
{
    [SerializeField]
    private EndBattlePresenter endBattlePresenter;

    public override void Show()
    {
        base.Show();
        this.endBattlePresenter.Setup();
    }
}
