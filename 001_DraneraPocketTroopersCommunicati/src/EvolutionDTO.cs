#region Using Directives

using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for an evolution in progress.
    /// </summary>
    public class EvolutionDTO
    {
        /// <summary>
        /// Gets or sets the timer.
        /// </summary>
        public QuickTimer Timer { get; set; }
    }
}
