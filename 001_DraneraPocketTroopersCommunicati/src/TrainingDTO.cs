#region Using Directives

using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for a soldier's training in progress.
    /// </summary>
    public class TrainingDTO
    {
        /// <summary>
        /// Gets or sets the timer.
        /// </summary>
        public QuickTimer Timer { get; set; }

        /// <summary>
        /// Gets or sets the training points.
        /// </summary>
        public int Points { get; set; }

        /// <summary>
        /// Gets or sets the points given to each parameter.
        /// </summary>
        public IDictionary<BaseParameter, int> Distribution { get; set; }
    }
}
