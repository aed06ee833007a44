/*
 * Base chest provider: an id, a chest price as a PlayerResource created in the constructor, a
 * chest count and a chest quality. The limited providers extend it.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class ChestProviderConfig
    {
        public ChestProviderConfig()
        {
            ChestPrice = new PlayerResource();
        }

        public string Id { get; set; }

        public PlayerResource ChestPrice { get; set; }

        public int ChestCount { get; set; }

        public ChestQuality ChestQuality { get; set; }
    }
}
