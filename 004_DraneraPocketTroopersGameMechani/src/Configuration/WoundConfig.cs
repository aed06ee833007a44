/*
 * Describes one wound kind: its base weight, whether it needs a crit, the player rating and
 * soldier level it requires, and overdamage ranges that scale its weight.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers.GameMechanics.Configuration
{
    public class WoundConfig
    {
        public WoundConfig()
        {
            // Starts the list empty so OverdamageConfig is never null after construction. Outside
            // the assembly the list can be filled but not replaced.
            OverdamageConfig = new List<WoundOverdamageConfig>();
        }

        public WoundName Name { get; set; }
        public int BaseWeight { get; set; }
        public bool IsCritRequired { get; set; }
        public int PlayerRatingRequired { get; set; }
        public int SoldierLevelRequired { get; set; }
        public IList<WoundOverdamageConfig> OverdamageConfig { get; internal set; }
    }
}
