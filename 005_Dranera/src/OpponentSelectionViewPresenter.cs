/*
 * Presents the opponent selection map. EnableView subscribes to scanner, profile and arena events,
 * fills the campaign and farm mission buttons, and then either shows the arena's received
 * opponents or starts a fresh request. A fresh request hides the map buttons, starts a map scan
 * and asks the arena for opponents. The isOpponentsRequestHandled flag and the scanner's
 * IsScanning state decide which completion handler shows the buttons, after both the scan and the
 * arena request have ended. Button clicks lead to the command center, the opponent army preview,
 * the campaign or a farm mission briefing. DisableView and OnDestroy remove the event
 * subscriptions.
 */
using Dranera.PocketTroopers.Common;
using UnityEngine;

public class OpponentSelectionViewPresenter : MonoBehaviour
{
    [SerializeField]
    private OpponentSelectionView view;

    [SerializeField]
    private MapScanner mapScanner;

    [SerializeField]
    private MilitaryBaseCameraManager cameraManager;

    private Game game;
    private Arena arena;
    /// <summary>
    /// False while an opponents request is pending; set to true on success or when no opponents
    /// were found.
    /// </summary>
    private bool isOpponentsRequestHandled;
    private Farm farm;

    private MenuScreensController ScreensController
    {
        get
        {
            return Singleton<MenuScreensController>.Instance;
        }
    }

    protected void Awake()
    {
        game = GameContext.Game;
        arena = game.Arena;
        farm = game.Player.Farm;
    }

    protected void Start()
    {
        view.OpponentSelected += View_OpponentSelected;
        view.HomeButtonClicked += View_HomeButtonClick;
        view.CampaignButtonClicked += View_CampaignButtonClicked;
        view.FarmSelected += View_FarmSelected;
        view.AttackButtonClicked += View_AttackButtonClick;
    }

    protected void OnDestroy()
    {
        RemoveEventHandlers();
    }

    public void EnableView(bool isRescanNecessary)
    {
        // Each EnableView adds one set of handlers, which DisableView removes, so the two calls
        // are meant to alternate.
        AddEventHandlers();

        ShowCampaign();
        ShowFarmMissions();

        if (isRescanNecessary)
        {
            RequestOpponents();
        }
        else
        {
            ShowOpponents();
        }
    }

    public void DisableView()
    {
        RemoveEventHandlers();
    }

    private void AddEventHandlers()
    {
        mapScanner.LocationWasScanned += MapScanner_LocationWasScanned;
        game.ProfileUpdated += Game_ProfileUpdated;
        arena.OpponentsReceivedSuccessfully += Arena_OpponentsReceivedSuccessfully;
        arena.OpponentsFailedToBeReceived += Arena_OpponentsFailedToBeReceived;
    }

    private void RemoveEventHandlers()
    {
        mapScanner.LocationWasScanned -= MapScanner_LocationWasScanned;
        game.ProfileUpdated -= Game_ProfileUpdated;
        arena.OpponentsReceivedSuccessfully -= Arena_OpponentsReceivedSuccessfully;
        arena.OpponentsFailedToBeReceived -= Arena_OpponentsFailedToBeReceived;
    }

    /// <summary>
    /// The scan and the arena request run at the same time; whichever completion handler sees the
    /// other finished shows the buttons.
    /// </summary>
    private void RequestOpponents()
    {
        isOpponentsRequestHandled = false;
        DisableButtons();
        mapScanner.Scan();
        arena.GetBattleOpponents();
    }

    private void DisableButtons()
    {
        view.HideMapButtons();
    }

    public bool IsRescanCompleted
    {
        get
        {
            return !mapScanner.IsScanning;
        }
    }

    private void ShowOpponents()
    {
        view.ShowOpponentButtons(arena.ReceivedOpponents);
    }

    public UIBattlePreviewInfoButton[] GetActiveOpponentSelectionButtons()
    {
        return view.GetActiveInfoButtons();
    }

    private void ShowCampaign()
    {
        Campaign campaign = game.Player.Campaign;
        // Shown 1-based: a CurrentMissionIndex of 0 displays as mission 1 of MissionsCount.
        int currentMission = campaign.CurrentMissionIndex + 1;

        view.ShowCampaignButton(campaign.Name, currentMission, campaign.MissionsCount);
    }

    private void ShowFarmMissions()
    {
        MissionSummary[] missions = game.Player.Farm.GetMissions();
        view.ShowFarmButtons(missions);
    }

    private void View_HomeButtonClick()
    {
        CameraAnchor anchor = cameraManager.GetAnchor(MilitaryBaseCameraAnchorId.CommandCenter);
        cameraManager.NavigateTo(anchor);
        ScreensController.ShowScreen<RoomScreen>();
    }

    private void View_OpponentSelected(UIBattlePreviewInfoButton.BattlePreviewInfoButtonClickedEventArgs e)
    {
        arena.SelectOpponent(e.OpponentId);
        ScreensController.ShowScreen<OpponentArmyPreviewScreen>();
    }

    private void View_AttackButtonClick()
    {
        Singleton<UIHintController>.Instance.ShowHint(Loc.GetTranslation("Hints", "Hint13"), Color.white);
    }

    private void View_CampaignButtonClicked()
    {
        Campaign campaign = game.Player.Campaign;
        int missionIndex = campaign.CurrentMissionIndex;
        // From index 1 upward, the campaign screen opens. At index 0, the first mission's briefing
        // opens directly, with the campaign as battle initiator and this screen as the one to
        // return to.
        if (missionIndex > 0)
        {
            Singleton<MenuScreensController>.Instance.ShowScreen<CampaignScreen>();
        }
        else
        {
            CampaignMissionBriefingScreen briefingScreen = Singleton<MenuScreensController>.Instance.GetScreen<CampaignMissionBriefingScreen>();
            briefingScreen.MissionSummary = campaign.GetMissionInfo(missionIndex);
            briefingScreen.BattleInitiator = campaign;
            briefingScreen.PreviousScreen = typeof(OpponentSelectionScreen);
            Singleton<MenuScreensController>.Instance.ShowScreen<CampaignMissionBriefingScreen>();
        }

        // Runs in both branches, after the screen switch.
        mapScanner.SwitchToMissionsMap();
    }

    private void View_FarmSelected(string farmId)
    {
        // The selected id is stored on the farm before the briefing opens, and the farm acts as
        // the battle initiator.
        farm.SelectedMissionId = farmId;
        CampaignMissionBriefingScreen briefingScreen = ScreensController.GetScreen<CampaignMissionBriefingScreen>();
        briefingScreen.MissionSummary = farm.GetMissionSummary(farmId);
        briefingScreen.BattleInitiator = farm;
        briefingScreen.PreviousScreen = typeof(OpponentSelectionScreen);
        ScreensController.ShowScreen<CampaignMissionBriefingScreen>();
    }

    private void MapScanner_LocationWasScanned()
    {
        // Example: the scan finishes while the arena is still loading, so the flag is false and
        // another scan starts. After the arena answers, the next finished scan refreshes the
        // buttons, and it shows opponents only if the arena holds received ones.
        if (isOpponentsRequestHandled)
        {
            ShowCampaign();
            ShowFarmMissions();
            if (arena.ReceivedOpponents != null)
            {
                ShowOpponents();
            }
        }
        else
        {
            mapScanner.Scan();
        }
    }

    private void Arena_OpponentsReceivedSuccessfully()
    {
        isOpponentsRequestHandled = true;
        // If the scan is still running, MapScanner_LocationWasScanned shows the buttons when it
        // finishes.
        if (!mapScanner.IsScanning)
        {
            ShowCampaign();
            ShowOpponents();
            ShowFarmMissions();
        }
    }

    private void Arena_OpponentsFailedToBeReceived(GetOpponentFailureReason failureReason)
    {
        // Only NoOpponentsFound marks the request handled; with any other reason the flag stays
        // false, so each finished scan starts another scan.
        switch (failureReason)
        {
            case GetOpponentFailureReason.NoOpponentsFound:
                isOpponentsRequestHandled = true;
                break;
        }  
    }

    /// <summary>
    /// Repeats the RequestOpponents steps, so a profile change reloads both the opponents and the
    /// map.
    /// </summary>
    private void Game_ProfileUpdated()
    {
        isOpponentsRequestHandled = false;
        DisableButtons();
        mapScanner.Scan();
        arena.GetBattleOpponents();
    }
}
