/*
 * Starts and continues a mission, reporting initiation, errors and battle logs through events.
 */
using System;
using Dranera.PocketTroopers.Common.Simulation;

public interface IMultiwaveBattleDataProvider
{
    event Action InitiateBattleError;

    event Action<BattlePreparingStateEventArgs> BattleInitiated;

    event Action<BattleLogReceivedEventArgs> BattleLogReceived;

    void InitiateMission();

    void ContinueMission();
}
