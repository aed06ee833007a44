using System;
using System.Collections.Generic;
using System.Linq;

namespace Dranera.PocketTroopers.Common.Utils
{
    /// <summary>
    /// Provides set of helper methods that operates over the <see cref="PlayerRank"/>.
    /// </summary>
    public static class PlayerRankUtils
    {
        /// <summary>
        /// Ascending by underlying value, in the order Enum.GetValues returns them.
        /// </summary>
        private static readonly IEnumerable<PlayerRank> playerRankEnumValues = 
            ((PlayerRank[])Enum.GetValues(typeof(PlayerRank))).Cast<PlayerRank>();

        /// <summary>
        /// First and Last name fixed ranks instead of reading the enum; they must stay the lowest
        /// and highest ranks for Next and Previous to clamp correctly.
        /// </summary>
        public static PlayerRank First()
        {
            return PlayerRank.Private;
        }

        public static PlayerRank Last()
        {
            return PlayerRank.FieldMarshal;
        }

        /// <summary>
        /// Indicates whether one rank is less than another.
        /// </summary>
        /// <param name="source">The rank that is a subject of comparison.</param>
        /// <param name="rank">The rank to compare with.</param>
        /// <returns>True if the first rank is less than the second one; otherwise false.</returns>
        public static bool IsLessThan(this PlayerRank source, PlayerRank rank)
        {
            // Compares underlying values, so rank values must be declared in progression order.
            return source < rank;
        }

        /// <summary>
        /// Indicates whether the rank is the max rank in the rank game progression.
        /// </summary>
        /// <param name="source">The rank.</param>
        /// <returns>True if the rank is the max rank; otherwise false.</returns>
        public static bool IsLast(this PlayerRank source)
        {
            return source == Last();
        }

        /// <summary>
        /// Indicates whether the rank is a min rank.
        /// </summary>
        /// <param name="source">The rank.</param>
        /// <returns>True if the rank is the min rank; otherwise false.</returns>
        public static bool IsFirst(this PlayerRank source)
        {
            return source == First();
        }

        /// <summary>
        /// Gets the next rank for a given one.
        /// </summary>
        /// <param name="rank">The root rank.</param>
        /// <returns>Next rank for the given rank.</returns>
        public static PlayerRank Next(this PlayerRank rank)
        {
            if (IsLast(rank))
            {
                return rank;
            }

            // Adding one relies on consecutive rank values between Private and FieldMarshal.
            return rank + 1;
        }

        /// <summary>
        /// Gets the previous rank for a given one.
        /// </summary>
        /// <param name="rank">The root rank.</param>
        /// <returns>Previous rank for a given rank.</returns>
        public static PlayerRank Previous(this PlayerRank rank)
        {
            if (IsFirst(rank))
            {
                return rank;
            }

            // At Private this returns Private, so repeated calls stop there.
            return rank - 1;
        }

        /// <summary>
        /// Every declared rank, lowest value first.
        /// </summary>
        public static IEnumerable<PlayerRank> GetAll()
        {
            return playerRankEnumValues;
        }
    }
}
