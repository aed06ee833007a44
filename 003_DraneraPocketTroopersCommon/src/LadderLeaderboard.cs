/*
 * Groups a player rank, reward groups keyed by starting ladder place, and participant stats into
 * one settable holder.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Common
{
	public class LadderLeaderboard
	{
		public PlayerRank Rank { get; set; }

		/// <summary>
		/// LadderPlaceStart -> LadderRewardItems
		/// </summary>
		public IEnumerable<KeyValuePair<int, PlayerReward>> LadderRewardGroups { get; set; }

		public IEnumerable<LadderParticipantStats> Leaderboard { get; set; }
	}
}
