/*
 * A VIP subscription reward pack with its id, drop chance and subscription id.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class VipSubscriptionRewardsPackConfig
    {
        public string Id { get; set; }

        public double DropChance { get; set; }

        public string VipSubscriptionId { get; set; }
    }
}
