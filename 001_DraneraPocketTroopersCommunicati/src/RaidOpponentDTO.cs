/*
 * Summarises a raid opponent: rating, soldiers, possible reward, reroll countdown, and online and
 * shield flags.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    public class RaidOpponentDTO
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public int GameRating { get; set; }
        public IEnumerable<SoldierDTO> Soldiers { get; set; }
        public PlayerReward PossibleReward { get; set; }
        /// <summary>
        /// A TimeSpan that stays zero when unset.
        /// </summary>
        public TimeSpan RerollRemainingTime { get; set; }
        public bool IsOnline { get; set; }
        public bool HasShield { get; set; }
    }
}
