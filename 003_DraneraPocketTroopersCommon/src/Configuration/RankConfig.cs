/*
 * A per-rank settings row keyed by PlayerRank. It holds a rating figure, a base money reward,
 * rating changes for an attacker or defender who wins or loses, and range figures and limits for
 * raid and PvE opponent selection.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class RankConfig
    {
        /// <summary>
        /// Starts the reward at Money.Zero, so the row has a defined reward before any value is
        /// set.
        /// </summary>
        public RankConfig()
        {
            MoneyRewardBase = Money.Zero;
        }

        public PlayerRank Rank { get; set; }

        public string DisplayName { get; set; }

        public int GameRating { get; set; }

        public Money MoneyRewardBase { get; set; }

        public int AttackerGameRatingWin { get; set; }

        public int AttackerGameRatingLost { get; set; }

        public int DefenderGameRatingWin { get; set; }

        public int DefenderGameRatingLost { get; set; }

        public int ContinuousPvPWonBonusLimit { get; set; }

        public int GameRatingRangeBase { get; set; }

        public double GameRatingRangeUp { get; set; }

        public double GameRatingRangeDown { get; set; }

        public System.TimeSpan RaidOpponentFindInterval { get; set; }

        public bool NeedLimitRaidOpponentFighters { get; set; }

        public int PvELevelLimit { get; set; }

        public double PvELevelRangeUp { get; set; }

        public double PvELevelRangeDown { get; set; }
    }
}
