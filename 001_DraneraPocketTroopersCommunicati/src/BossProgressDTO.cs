#region Using Directives

using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for last boss progress information.
    /// </summary>
    public class BossProgressDTO
    {
        /// <summary>
        /// Gets or sets the boss missions version.
        /// </summary>
        public long MissionsVersion { get; set; }

        /// <summary>
        /// Gets or sets the boss opponents.
        /// </summary>
        public IEnumerable<BossOpponentDTO> Missions { get; set; }

        /// <summary>
        /// Gets or sets the attacks number for the boss mission.
        /// </summary>
        public int AttacksWonCounter { get; set; }
    }
}
