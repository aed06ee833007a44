/*
 * Starts a daily boss stage by boss id and stage index, and syncs from a summary storage.
 */
using Dranera.PocketTroopers.Common;

public interface IDailyBossComponent : IMissionComponent
{
    InitiateDailyBossMissionOperation InitiateMission(string dailyBossId, int stageIndex);

    SynchronizeDailyBossMissionsOperation Synchronize(DailyBossSummaryStorage dailyBossSummaryStorage);
}
