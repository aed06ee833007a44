/*
 * One VIP subscription offer: an id, a duration, regular and discounted prices, and extra gym
 * capacity and game rating percentages. Both prices start at Money.Zero so they have a defined
 * value before any is set.
 */
using System;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class VipSubscriptionConfig
    {
        public VipSubscriptionConfig()
        {
            RegularPrice = Money.Zero;
            DiscountPrice = Money.Zero;
        }

        public string Id { get; set; }

        public TimeSpan Duration { get; set; }

        public Money RegularPrice { get; set; }

        public Money DiscountPrice { get; set; }

        public double DiscountValuePercent { get; set; }

        public int GymExtraCapacity { get; set; }

        public double GameRatingBonusPercent { get; set; }

        public double GameRatingKeepingPercent { get; set; }
    }
}
