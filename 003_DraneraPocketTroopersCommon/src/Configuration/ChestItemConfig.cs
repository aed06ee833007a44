/*
 * Pairs a rewards pack id with a drop weight; a negative weight, such as -1, flags a guaranteed
 * drop.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class ChestItemConfig
    {
        public string RewardsPackId { get; set; }
        public int DropWeight { get; set; }

        public bool MustDrop { get { return DropWeight < 0; } }
    }
}
