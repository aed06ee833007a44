/*
 * Chest provider extended with a PaidTimeout TimeSpan; the daily-limited provider builds on it.
 */
using System;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class LimitedFreeChestProviderConfig : ChestProviderConfig
    {
        public TimeSpan PaidTimeout { get; set; }
    }
}
