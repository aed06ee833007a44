namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for state of promoted pack buying.
    /// </summary>
    /// <seealso cref="PromotedPack"/>
    public class PromotedPacksStateDTO
    {
        /// <summary>
        /// Gets or sets a value indicating whether starter pack is purchased.
        /// </summary>
        public bool IsStarterPackPurchased { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether officer pack is purchased.
        /// </summary>
        public bool IsOfficerPackPurchased { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether xmas pack is purchased.
        /// </summary>
        public bool IsXmasPackPurchased { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether spring pack is purchased.
        /// </summary>
        public bool IsSpringPackPurchased { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether supply pack austria is purchased.
        /// </summary>
        public bool IsSupplyPackAustriaPurchased { get; set; }
    }
}
