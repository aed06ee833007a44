/*
 * Chest provider extended with an AvailabilityInterval TimeSpan for the limited paid kind.
 */
using System;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class LimitedPaidChestProviderConfig : ChestProviderConfig
    {
        public TimeSpan AvailabilityInterval { get; set; }
    }
}
