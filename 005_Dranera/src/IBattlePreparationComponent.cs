/*
 * Pre-battle server calls: heal or reanimate a soldier by id, set or reset an air strike target,
 * and refill the three consumables, each completing with plain EventArgs.
 */
using System;
using Dranera.Unity.Common.Core;

public interface IBattlePreparationComponent
{
    IAsyncOperation<EventArgs> HealSoldier(int soldierId);

    IAsyncOperation<EventArgs> ReanimateSoldier(int soldierId);

    IAsyncOperation<EventArgs> SetAirStrike(int targetSoldierId);

    IAsyncOperation<EventArgs> ResetAirStrike();

    IAsyncOperation<EventArgs> RefillAirStrike();

    IAsyncOperation<EventArgs> RefillReanimations();

    IAsyncOperation<EventArgs> RefillHealings();
}
