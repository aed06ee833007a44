/*
 * Extends AbstractSoldierDTO with experience, squad placement, status, mission and training
 * counters, and wound and training state.
 */
using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
	public class SoldierDTO: AbstractSoldierDTO
	{
		public int Experience { get; set; }
		public bool IsFighter { get; set; }
		public int FightingSquadIndex { get; set; }
		public SoldierStatus Status { get; set; }
		public int MissionsCount { get; set; }
		public int FreeTrainingsCount { get; set; }
		public int FreeTrainingResetsCount { get; set; }
		/// <summary>
		/// Wound and Training are reference types that stay null unless assigned.
		/// </summary>
		public WoundDTO Wound { get; set; }
	    public TrainingDTO Training { get; set; }
	}
}
