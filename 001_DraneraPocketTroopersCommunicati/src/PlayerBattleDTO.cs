/*
 * Describes one player's side of a battle along with its rewards. Result, the wounded and
 * unwounded soldier lists, and per-soldier kills and experience are read on demand from the squad
 * that SimulationInfo.BattleInfo holds for Camp. SimulationInfo and Camp must therefore be set
 * before any of them is used.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
	public class PlayerBattleDTO
	{
		public string Id { get; set; }
        public PlayerDTO Player { get; set; }
        public SimulationInfo SimulationInfo { get; set; }
        public Camp Camp { get; set; }
        public PlayerReward Reward { get; set; }
        public PlayerReward TotalReward { get; set; }
        public BattleResult Result { get { return Squad.BattleResult; } }
        public TauntName? Taunt { get; set; }
        public BattleLocationBack LocationBack { get; set; }

        public IEnumerable<SoldierInfo> GetWoundedSoldiers()
        {
            return Squad.WoundedSoldiers;
        }

        public IEnumerable<SoldierInfo> GetUnwoundedSoldiers()
        {
            return Squad.UnwoundedSoldiers;
        }

        public int GetSoldierKillsReward(int soldierId)
        {
            return GetSoldier(soldierId).KillsMade;
        }

        public int GetSoldierExperienceReward(int soldierId)
        {
            return GetSoldier(soldierId).ExperienceGained;
        }

        /// <summary>
        /// Looked up again on every access. While SimulationInfo is null it throws
        /// InvalidOperationException, so Result and every Get method throw as well.
        /// </summary>
        private SquadInfo Squad
        {
            get
            {
                if (SimulationInfo == null)
                {
                    throw new InvalidOperationException("The object is not initialized. Simulation Info is null.");
                }

                return SimulationInfo.BattleInfo.GetSquad(Camp);
            }
        }

        /// <summary>
        /// The identity pairs the id with this DTO's Camp, so the lookup stays inside this player's
        /// squad.
        /// </summary>
        private SoldierInfo GetSoldier(int id)
        {
            var identity = new SoldierIdentity(id, Camp);
            return Squad.GetSoldier(identity);
        }
	}
}
