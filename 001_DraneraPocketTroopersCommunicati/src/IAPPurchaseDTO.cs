#region Using Directives


#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for response on IAP purchase.
    /// </summary>
    public class IAPPurchaseDTO : PlayerResourcesDTO
    {
        /// <summary>
        /// Gets or sets the IAP count.
        /// </summary>
        public int IAPCount { get; set; }

        /// <summary>
        /// Gets or sets the IAP total U.S. dollars.
        /// </summary>
        public decimal IAPTotalUSD { get; set; }

        /// <summary>
        /// Gets or sets the gold multiplier.
        /// </summary>
        public double GoldMultiplier { get; set; }

        /// <summary>
        /// Gets or sets the army.
        /// </summary>
        public ArmyDTO Army { get; set; }

        /// <summary>
        /// Gets or sets the arsenal.
        /// </summary>
        public ArsenalDTO Arsenal { get; set; }

        /// <summary>
        /// Gets or sets the state of promoted packs.
        /// </summary>
        public PromotedPacksStateDTO PromotedPacks { get; set; }

        /// <summary>
        /// Gets or sets the inventory.
        /// </summary>
        public InventoryDTO Inventory { get; set; }

        /// <summary>
        /// Gets or sets the inbox notifications countt.
        /// </summary>
        public int InboxNotifications { get; set; }

        /// <summary>
        /// Gets or sets the social inbox notifications countt.
        /// </summary>
        public int SocialInboxNotifications { get; set; }
    }
}
