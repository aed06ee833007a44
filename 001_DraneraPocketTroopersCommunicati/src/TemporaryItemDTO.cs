#region Using Directives

using System;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for progress of temporary item.
    /// </summary>
    /// <typeparam name="T">The type of the item.</typeparam>
    public class TemporaryItemDTO<T>
    {
        /// <summary>
        /// Gets or sets the item.
        /// </summary>
        public T Item { get; set; }

        /// <summary>
        /// Gets or sets the remaining time.
        /// </summary>
        public TimeSpan RemainingTime { get; set; }
    }
}
