using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;

/// <summary>
/// Fights the waves of one kind of mission through its component: ContinueBattle sends the next
/// wave and raises BattleLogReceived with its log, LeaveBattle gives the battle up and the player
/// takes the profile the answer carries. Subclasses log the outcome for analytics and may react to
/// a fought wave.
/// </summary>
public abstract class BattleLauncher : IBattleLauncher
{
    private readonly IMissionComponent missionComponent;

    protected BattleLauncher(Player player, IMissionComponent missionComponent)
    {
        Player = player;
        this.missionComponent = missionComponent;
    }

    public event Action<BattleLogReceivedEventArgs> BattleLogReceived;

    protected Player Player { get; private set; }

    public void ContinueBattle(IEnumerable<KeyValuePair<SoldierIdentity, SoldierIdentity>> defaultTargets)
    {
        ContinueBattleOperation operation = missionComponent.ContinueMission(defaultTargets);
        operation.Succeeded += ContinueBattleOperation_Succeeded;
        operation.Send();
    }

    public void LeaveBattle()
    {
        LogLeaveBattle();
        IAsyncOperation<PlayerEventArgs> operation = missionComponent.LeaveMission();
        operation.Succeeded += e => Player.Update(e.ProfileData);
        operation.Send();
    }

    /// <summary>
    /// After the last wave the profile holds no mission to continue.
    /// </summary>
    protected bool IsLastWave(PlayerProfileData profileData)
    {
        return profileData.CurrentMissionData == null;
    }

    protected bool IsWinWave(BattleData battleData)
    {
        return battleData.BattleResult == BattleResult.Win;
    }

    protected abstract void LogContinueBattleSucceeded(BattleResult result);

    protected abstract void LogLeaveBattle();

    protected virtual void ContinueMissionSucceededEventHandler(PlayerProfileData profileData, BattleData battleData)
    {
    }

    private void ContinueBattleOperation_Succeeded(BattleLogReceivedEventArgs e)
    {
        LogContinueBattleSucceeded(e.BattleData.BattleResult);
        ContinueMissionSucceededEventHandler(e.ProfileData, e.BattleData);

        Action<BattleLogReceivedEventArgs> handler = BattleLogReceived;
        if (handler != null)
        {
            handler(e);
        }
    }
}
