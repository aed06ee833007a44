/*
 * Holds one player's view of a finished battle as plain settable properties: the outcome, whether
 * they attacked, the rewards, whether the defense reward was collected, the opponent's details,
 * the revenge status and the creation time.
 */
using System;

namespace Dranera.PocketTroopers.Common
{
    public class BattleReport
    {
        public string BattleId { get; set; }

        public BattleResult Result { get; set; }

        public bool IsAttacker { get; set; }

        public PlayerReward Reward { get; set; }

        public Money DefenseReward { get; set; }

        public bool IsDefenseRewardCollected { get; set; }

        public string OpponentId { get; set; }

        public string OpponentName { get; set; }

        public string OpponentCountry { get; set; }

        public int OpponentGameRating { get; set; }

        public RevengeStatus RevengeStatus { get; set; }

        public DateTime CreatedAt { get; set; }
    }
}
