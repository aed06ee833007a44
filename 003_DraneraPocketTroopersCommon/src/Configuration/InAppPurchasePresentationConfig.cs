/*
 * Display settings for an in-app product: its product id and a discount percentage.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class InAppPurchasePresentationConfig
    {
        public string ProductId { get; set; }

        public double DiscountValuePercent { get; set; }
    }
}
