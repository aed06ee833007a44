#region Using Directives

using System;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for strong box.
    /// </summary>
    public class StrongBoxDTO
    {
        /// <summary>
        /// Gets or sets the last collect.
        /// </summary>
        public DateTime LastCollect { get; set; }
    }
}
