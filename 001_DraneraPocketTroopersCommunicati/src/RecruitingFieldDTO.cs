#region Using Directives

using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for the recruiting field.
    /// </summary>
    public class RecruitingFieldDTO
    {
        /// <summary>
        /// Gets or sets the rookies.
        /// </summary>
        public IEnumerable<Rookie> Rookies { get; set; }

        /// <summary>
        /// Gets or sets the timer.
        /// </summary>
        public QuickTimer Timer { get; set; }
    }
}
