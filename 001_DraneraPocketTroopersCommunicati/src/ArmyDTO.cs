#region Using Directives

using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for player's army.
    /// </summary>
    public class ArmyDTO
    {
        /// <summary>
        /// Gets or sets a value indicating whether extra slots of arsenal are unlocked.
        /// </summary>
        public bool IsArsenalExtraSlotsUnlocked { get; set; }

        /// <summary>
        /// Gets or sets the remaining free training reset counts.
        /// </summary>
        public int FreeTrainingResetsCount { get; set; }

        /// <summary>
        /// Gets or sets the evolution in progress.
        /// </summary>
        public EvolutionDTO Evolution { get; set; }

        /// <summary>
        /// Gets or sets the soldiers.
        /// </summary>
        /// <value>
        /// The soldiers.
        /// </value>
        public IEnumerable<SoldierDTO> Soldiers { get; set; }
    }
}
