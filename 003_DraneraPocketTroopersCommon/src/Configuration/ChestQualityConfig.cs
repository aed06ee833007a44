/*
 * Maps one chest quality to a list of strings held as ChestsConfig, which starts empty and can be
 * filled but not replaced from outside.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class ChestQualityConfig
    {
        public ChestQualityConfig()
        {
            ChestsConfig = new List<string>();
        }

        public ChestQuality ChestQuality { get; set; }

        public IList<string> ChestsConfig { get; private set; }
    }
}
