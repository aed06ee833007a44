/*
 * Continues a battle with default pairs of soldier identities, leaves it, and delivers logs
 * through BattleLogReceived.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common.Simulation;

public interface IBattleLauncher
{
    event Action<BattleLogReceivedEventArgs> BattleLogReceived;

    void ContinueBattle(IEnumerable<KeyValuePair<SoldierIdentity, SoldierIdentity>> defaultTargets);

    void LeaveBattle();
}
