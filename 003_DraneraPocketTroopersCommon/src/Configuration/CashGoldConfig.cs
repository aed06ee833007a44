/*
 * Converts configured real-money bounds into virtual-money amounts: each bound is raised by its
 * discount and divided by the cash-per-gold rate passed in. Both methods share one rule: a bound
 * of 1 or less gives 1, results under 1000 round to the nearest whole unit, and larger results
 * round to the nearest hundred.
 */
using System;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class CashGoldConfig
    {
        private const int VirtualMoneyPrecision = 1000;
        public int RealMoneyMin { get; set; }
        public int RealMoneyMax { get; set; }

        public double RealMoneyDiscountMin { get; set; }
        public double RealMoneyDiscountMax { get; set; }

        internal int GetVirtualMoneyMin(double cashInGoldValue)
        {
            if (RealMoneyMin <= 1)
            {
                return 1;
            }

            double dblValue = (double)RealMoneyMin * (1.0 + RealMoneyDiscountMin) / cashInGoldValue;
            if (dblValue < VirtualMoneyPrecision)
            {
                return (int)Math.Round(dblValue);
            }

            // Example: a bound of 617 with no discount at rate 0.5 gives 1234; 1234 / 1000 = 1.234
            // rounds to 1.2, and 1.2 × 1000 gives 1200.
            return (int)Math.Round(Math.Round((double)dblValue / VirtualMoneyPrecision, 1) * VirtualMoneyPrecision);
        }

        internal int GetVirtualMoneyMax(double cashInGoldValue)
        {
            if (RealMoneyMax <= 1)
            {
                return 1;
            }

            var dblValue = (double)RealMoneyMax * (1.0 + RealMoneyDiscountMax) / cashInGoldValue;
            if (dblValue < VirtualMoneyPrecision)
            {
                return (int)Math.Round(dblValue);
            }

            return (int)Math.Round(Math.Round((double)dblValue / VirtualMoneyPrecision, 1) * VirtualMoneyPrecision);
        }
    }
}
