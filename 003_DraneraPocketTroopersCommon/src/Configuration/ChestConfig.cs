/*
 * A chest definition: an id and a list of strings held as RewardsPacksConfig, created empty in the
 * constructor.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class ChestConfig
    {
        public ChestConfig()
        {
            RewardsPacksConfig = new List<string>();
        }

        public string Id { get; set; }

        public IList<string> RewardsPacksConfig { get; private set; }
    }
}
