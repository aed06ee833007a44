/*
 * A reward pack: an id, a drop chance and a list of resource reward entries. The list is created
 * empty in the constructor and can be filled but not replaced from outside.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class ResourceRewardsPackConfig
    {
        public ResourceRewardsPackConfig()
        {
            ResourceRewardsConfig = new List<ResourceRewardConfig>();
        }

        public string Id { get; set; }

        public double DropChance { get; set; }

        public IList<ResourceRewardConfig> ResourceRewardsConfig { get; private set; }
    }
}
