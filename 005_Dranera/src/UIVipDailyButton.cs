/*
 * Opens the briefing screen for the VIP daily mission this button was set up with, after marking
 * that mission as selected in the player's VIP missions.
 */
using UnityEngine;

/// <summary>
/// This is main missions screen button which leads us to briefing screen with VIP mission
/// </summary>
public sealed class UIVipDailyButton : MonoBehaviour
{
    [SerializeField]
    private UILabel nameLabel;

    [SerializeField]
    private UIEventButton button;

    private string missionId;

    private Player Player
    {
        get { return GameContext.Game.Player; }
    }

    private MenuScreensController ScreensController
    {
        get { return Singleton<MenuScreensController>.Instance; }
    }

    private void Awake()
    {
        button.Click += Button_Click;
    }

    public void Setup(string missionName, string vipMissionId)
    {
        nameLabel.text = missionName;
        // Setup must run before any click; until then missionId is null, and the selection and
        // lookup would use a null id.
        missionId = vipMissionId;
    }

    private void Button_Click()
    {
        this.ShowVipBriefing();
    }

    private void ShowVipBriefing()
    {
        MissionBriefingScreen screen = this.ScreensController.GetScreen<MissionBriefingScreen>();

        // The selection is stored before the lookup and the screen switch, and the briefing data
        // carries the subscription state as read at click time.
        this.Player.VipMissions.SelectedMissionId = missionId;
        var mission = this.Player.VipMissions.GetMissionSummary(missionId);
        var vipSubscription = this.Player.VipSubscription.IsActive;

        screen.MissionData = new MissionVisulaizationData(this.Player.VipMissions, mission, null, MissionType.VipDaily, vipSubscription);
        this.ScreensController.ShowScreen<MissionBriefingScreen>();
    }
}
