#region Using Directives

using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for chest progress.
    /// </summary>
    public class ChestProgressDTO
    {
        /// <summary>
        /// Gets or sets the chest providers.
        /// </summary>
        public IEnumerable<ChestProviderDTO> ChestProviders { get; set; }
    }
}
