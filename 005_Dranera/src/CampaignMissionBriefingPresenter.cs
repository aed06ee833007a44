/*
 * Drives the mission briefing screen. ShowView stores the screen to return to and the battle
 * initiator, fills the view with the reward and localized mission name, and one frame later passes
 * the mission's enemies to the opponent view controller. The attack button shows the loading
 * screen and asks the initiator to start the battle, and a reported failure hides the loading
 * screen again. The home button returns to the stored screen; if that screen is an
 * OpponentSelectionScreen, it is first told no rescan is needed and the map scanner switches to
 * the world map. HideView clears the opponents, the view and the stored screen type.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System;

public class CampaignMissionBriefingPresenter : MonoBehaviour
{
    [SerializeField]
    private CampaignMissionBriefingView view;

    [SerializeField]
    private MissionOpponentViewController opponentViewController;

    [SerializeField]
    private MapScanner mapScanner;

    private Type previousScreenType;

    private IBattleInitiator battleInitiator;

    protected void Awake()
    {
        view.AttackButtonClick += View_AttackButtonClick;
        view.HomeButtonClick += View_HomeButtonClick;
    }

    protected void OnDestroy()
    {
        // Null until ShowView has run, so destroying a presenter that was never shown skips the
        // unsubscribe.
        if (battleInitiator != null)
        {
            battleInitiator.BattleInitiateFailed -= BattleInitiator_BattleInitiateFailed;
        }
    }

    public void ShowView(MissionSummary mission, IBattleInitiator initiator, Type previousScreen)
    {
        previousScreenType = previousScreen;
        battleInitiator = initiator;
        battleInitiator.BattleInitiateFailed += BattleInitiator_BattleInitiateFailed;
        string missionName = Loc.GetTranslation("OpponentSelectionScreen", mission.Name);
        view.SetupView(mission.Reward, missionName);

        // The enemies are filled in one frame later by the coroutine below, not in the same call
        // as SetupView.
        StartCoroutine(WaitAndShowMissionOpponents(mission));
    }

    public void HideView()
    {
        opponentViewController.HideView();
        view.ResetView();
        previousScreenType = null;
    }

    private IEnumerator WaitAndShowMissionOpponents(MissionSummary missionSummary)
    {
        yield return null;
        ShowMissionOpponents(missionSummary);
    }

    private void ShowMissionOpponents(MissionSummary missionSummary)
    {
        List<MissionEnemySummary> enemies = missionSummary.Enemies;
        opponentViewController.SetSoldiers(enemies.ToArray());
        opponentViewController.ShowView();
    }

    private void View_HomeButtonClick()
    {
        var previousScreen = Singleton<MenuScreensController>.Instance.GetScreen(previousScreenType) as OpponentSelectionScreen;
        if (previousScreen != null)
        {
            previousScreen.IsRescanNecessary = false;
            mapScanner.SwitchToWorldMap();
        }
        Singleton<MenuScreensController>.Instance.ShowScreen(previousScreenType);
    }

    private void View_AttackButtonClick()
    {
        PersistentGenericSingleton<LoadingScreen>.Instance.Show();
        battleInitiator.InitiateBattle();
    }

    private void BattleInitiator_BattleInitiateFailed(BattleInitiateFailedReason reason)
    {
        PersistentGenericSingleton<LoadingScreen>.Instance.Hide();
    }
}
