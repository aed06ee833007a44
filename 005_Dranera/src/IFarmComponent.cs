/*
 * Starts a farm mission by id and synchronizes from a farm summary storage.
 */
using Dranera.PocketTroopers.Common;
using Dranera.Unity.Common.Core;

public interface IFarmComponent : IMissionComponent
{
    InitiateFarmMissionOperation InitiateMission(string missionId);

    IAsyncOperation<System.EventArgs> Synchronize(FarmSummaryStorage farmSummaryStorage);
}
