/*
 * Holds a time range and a price range, each as a minimum and a maximum.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class TimeMoneyConfig
    {
        public double TimeMin { get; set; }
        public double TimeMax { get; set; }
        public int PriceMin { get; set; }
        public int PriceMax { get; set; }
    }
}
