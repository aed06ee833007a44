#region Using Directives

using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for ladder progress.
    /// </summary>
    public class LadderProgressDTO
    {
        /// <summary>
        /// Gets or sets a value indicating whether ladder is initialized.
        /// </summary>
        public bool IsInitialized { get; set; }

        /// <summary>
        /// Gets or sets the ladder missions version.
        /// </summary>
        public long MissionsVersion { get; set; }

        /// <summary>
        /// Gets or sets the opponents.
        /// </summary>
        public IEnumerable<LadderOpponentDTO> Missions { get; set; }
    }
}
