/*
 * One resource content entry: a ResourceType and its amount.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class ResourceContentConfig
    {
        public ResourceType ResourceType { get; set; }

        public int Amount { get; set; }
    }
}
