#region Using Directives

using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for a mission enemy summary.
    /// </summary>
    public class MissionEnemySummaryDTO
    {
        /// <summary>
        /// Gets or sets the count.
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// Gets or sets the enemy.
        /// </summary>
        public AbstractSoldierDTO Enemy { get; set; }
    }

    /// <summary>
    /// Represents a DTO for a mission summary.
    /// </summary>
    public class MissionSummaryDTO
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the mission level.
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// Gets or sets the reward.
        /// </summary>
        public PlayerReward Reward { get; set; }

        /// <summary>
        /// Gets or sets the enemy army.
        /// </summary>
        public IEnumerable<MissionEnemySummaryDTO> Enemies { get; set; }

        /// <summary>
        /// Gets or sets the init condition.
        /// </summary>
        public InitMissionConditionDTO InitCondition { get; set; }
    }
}
