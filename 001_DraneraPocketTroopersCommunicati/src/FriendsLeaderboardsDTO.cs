/*
 * Wraps a single friends leaderboard, exposed as a sequence of PlayerStats entries.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    public class FriendsLeaderboardsDTO
    {
        public IEnumerable<PlayerStats> FacebookFriendsLeaderboard { get; set; }
    }
}
