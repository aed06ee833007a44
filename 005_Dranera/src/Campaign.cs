/*
 * Reads the player's campaign from Progress and starts campaign battles. Progress must be set
 * before any reader is used, because the readers do not check it for null. InitiateBattle asks the
 * campaign component for an operation. On success, GoToBattleLocation builds a first-time battle
 * location, with this campaign as its initiator, and switches the game to the Multiwave scene. On
 * failure, BattleInitiateFailed is raised with reason Other. Results and leaving are logged as
 * campaign-mission battles.
 */
using System;
using Dranera.PocketTroopers.Common;

/// <summary>
/// The campaign: its missions in order and the player's progress through them. The server
/// starts the current mission; Progress is kept up to date from the player's profile.
/// </summary>
public class Campaign : BattleLauncher, IBattleInitiator
{
    private readonly Game game;

    private readonly ICampaignComponent campaignComponent;

    public Campaign(Game game, Player player, ICampaignComponent campaignComponent)
        : base(player, campaignComponent)
    {
        this.game = game;
        this.campaignComponent = campaignComponent;
    }

    public event Action<BattleInitiateFailedReason> BattleInitiateFailed;

    public CampaignProgressData Progress { get; set; }

    public string Name
    {
        get { return Progress.Name; }
    }

    public string CurrentMissionId
    {
        get { return Progress.MissionId; }
    }

    /// <summary>
    /// Zero-based; -1 when the current mission is not among the missions.
    /// </summary>
    public int CurrentMissionIndex
    {
        // Example: with missions A, B, C and MissionId "B" the index is 1; an id that matches no
        // mission gives -1.
        get { return Progress.Missions.FindIndex(mission => mission.Id == Progress.MissionId); }
    }

    public int MissionsCount
    {
        get { return Progress.Missions.Count; }
    }

    public MissionSummary GetMissionInfo(int missionIndex)
    {
        // An index outside 0 to MissionsCount - 1 throws ArgumentOutOfRangeException.
        return Progress.Missions[missionIndex];
    }

    public void InitiateBattle()
    {
        InitiateCampaignMissionOperation operation = campaignComponent.InitiateMission();
        // Both handlers are attached before Send, so they are in place whenever the reply comes.
        operation.Succeeded += e => GoToBattleLocation(e.BattlePreparingStateData);
        operation.InitiateBattleError += () => OnBattleInitiateFailed(BattleInitiateFailedReason.Other);
        operation.Send();
    }

    public void GoToBattleLocation(BattlePreparingStateData data)
    {
        var location = new BattleLocation(game, data, this, BattlePlaybackType.FirstTime);
        game.ChangeLocation(location, Scene.Multiwave, false);
    }

    protected override void LogContinueBattleSucceeded(BattleResult result)
    {
        AnalyticLogger.LogBattle(BattleType.CampaignMission, result);
    }

    protected override void LogLeaveBattle()
    {
        AnalyticLogger.LogBattle(BattleType.CampaignMission, BattleResult.LeftBattle);
    }

    private void OnBattleInitiateFailed(BattleInitiateFailedReason reason)
    {
        // The local copy keeps the check and the call on the same handler list.
        Action<BattleInitiateFailedReason> handler = BattleInitiateFailed;
        if (handler != null)
        {
            handler(reason);
        }
    }
}
