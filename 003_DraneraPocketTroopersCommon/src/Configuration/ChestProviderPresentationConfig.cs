/*
 * Display settings for a chest provider, keyed by ProviderId: a discount percentage and the
 * campaign mission id from which it is visible.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class ChestProviderPresentationConfig
    {
        public string ProviderId { get; set; }

        public double DiscountValuePercent { get; set; }
        
        public string VisibleFromCampaignMissionId { get; set; }
    }
}
