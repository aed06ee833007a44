/*
 * Ties a count of trainings to a price in real money.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class VeteranPriceConfig
    {
        public int TrainingsCount { get; set; }
        public int PriceReal { get; set; }
    }
}
