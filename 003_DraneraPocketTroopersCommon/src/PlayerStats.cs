/*
 * Plain mutable data holder for one player's position, identity, country, wins, rating,
 * social-network ids and campaign mission id, with no behaviour.
 */
using System;

namespace Dranera.PocketTroopers.Common {

    public class PlayerStats {
        public int Position { get; set; }
        public string PlayerId { get; set; }
        public string PlayerName { get; set; }
        public string Country { get; set; }
        public int BattlesWon { get; set; }
        public int GameRating { get; set; }
        public string FacebookId { get; set; }
        public Int64 VkId { get; set; }
        public string CampaignMissionId { get; set; }
    }
}
