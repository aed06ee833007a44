/*
 * Shared by the mission components: continue a mission with default pairs of soldier identities,
 * or leave it and receive PlayerEventArgs.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.Unity.Common.Core;
using System.Collections.Generic;

public interface IMissionComponent
{
    ContinueBattleOperation ContinueMission(IEnumerable<KeyValuePair<SoldierIdentity, SoldierIdentity>> defaultTargets);

    IAsyncOperation<PlayerEventArgs> LeaveMission();
}
