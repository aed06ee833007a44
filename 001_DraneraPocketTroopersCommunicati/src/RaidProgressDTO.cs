#region Using Directives

using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for raid speed attack progress.
    /// </summary>
    public class RaidProgressDTO
    {
        /// <summary>
        /// Gets or sets the opponents.
        /// </summary>
        public IEnumerable<string> Opponents { get; set; }

        /// <summary>
        /// Gets or sets the timer.
        /// </summary>
        public QuickTimer Timer { get; set; }
    }
}
