#region Using Directives



#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for provider of chest providing with limited quantity of free chests per day.
    /// </summary>
    public class DailyLimitedFreeChestProviderDTO : LimitedFreeChestProviderDTO
    {
        /// <summary>
        /// Gets or sets the free collected today.
        /// </summary>
        public int FreeCollectedToday { get; set; }
    }
}
