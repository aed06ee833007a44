/*
 * Starts a boss mission by id; continuing and leaving come from IMissionComponent.
 */
using Dranera.PocketTroopers.Common;

public interface IBossComponent : IMissionComponent
{
    InitiateBossMissionOperation InitiateMission(string missionId);
}
