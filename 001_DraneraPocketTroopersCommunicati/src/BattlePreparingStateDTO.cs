#region Using Directives

using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents DTO for the state of a battle during it preparing.
    /// </summary>
    public class BattlePreparingStateDTO
    {
        /// <summary>
        /// Gets or sets the type of the battle.
        /// </summary>
        public BattleType BattleType { get; set; }

        /// <summary>
        /// Gets or sets the location back.
        /// </summary>
        public BattleLocationBack LocationBack { get; set; }

        /// <summary>
        /// Gets or sets the battle info.
        /// </summary>
        public BattleInfo BattleInfo { get; set; }

        /// <summary>
        /// Gets or sets the mission identifier.
        /// </summary>
        public string MissionId { get; set; }

        /// <summary>
        /// Gets or sets the wave index.
        /// </summary>
        public int WaveIndex { get; set; }

        /// <summary>
        /// Gets or sets the walves count.
        /// </summary>
        public int WavesCount { get; set; }

        /// <summary>
        /// Gets or sets the current reward.
        /// </summary>
        public PlayerReward CurrentReward { get; set; }

        /// <summary>
        /// Gets or sets the preparing timer.
        /// </summary>
        public QuickTimer PreparingTimer { get; set; }
    }
}
