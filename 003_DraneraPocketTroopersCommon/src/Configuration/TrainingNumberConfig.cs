/*
 * Settings for one numbered training: virtual price, duration, training points awarded, and
 * real-money reset and recruit prices.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    using System;

    public class TrainingNumberConfig
    {
        public int Number { get; set; }

        public int PriceVirtual { get; set; }

        public TimeSpan Duration { get; set; }

        public int TrainingPoints { get; set; }

        public int ResetPriceReal { get; set; }

        public int RecruitPriceReal { get; set; }
    }
}
