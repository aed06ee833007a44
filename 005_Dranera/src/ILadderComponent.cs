/*
 * Starts a ladder mission and fetches that ladder's leaderboard, both by ladder id.
 */
using Dranera.PocketTroopers.Common;
using Dranera.Unity.Common.Core;

public interface ILadderComponent : IMissionComponent
{
    InitiateLadderMissionOperation InitiateMission(string ladderId);

    IAsyncOperation<LadderLeaderboardReceivedEventArgs> GetLeaderboard(string ladderId);
}
