/*
 * Mission briefing screen: Awake defaults the battle initiator to the player's campaign, and
 * callers set the mission summary and previous screen type before Show. Show hands the same
 * initiator to the opponent soldier preview screen and passes all three values to the briefing
 * presenter; Hide closes the presenter's view.
 */
using System;

using UnityEngine;

public class CampaignMissionBriefingScreen : MenuScreen
{
    [SerializeField]
    private CampaignMissionBriefingPresenter briefingPresenter;

    public IBattleInitiator BattleInitiator { get; set; }

    public MissionSummary MissionSummary { get; set; }

    public Type PreviousScreen { get; set; }

    protected override void Awake()
    {
        base.Awake();
        this.BattleInitiator = GameContext.Game.Player.Campaign;
    }

    public override void Show()
    {
        base.Show();

        var soldierPreviewScreen = ScreensController.GetScreen<OpponentSoldierPreviewScreen>();
        soldierPreviewScreen.BattleInitiator = this.BattleInitiator;
        this.briefingPresenter.ShowView(this.MissionSummary, this.BattleInitiator, this.PreviousScreen);
    }

    public override void Hide()
    {
        base.Hide();
        this.briefingPresenter.HideView();
    }
}
