/*
 * Converts real-money bounds into virtual-money bounds. GetVirtualMoneyMin and GetVirtualMoneyMax
 * use the same formula on the min or max fields: amount times one plus the discount, divided by
 * cashInGoldValue, then rounded.
 */
using System;

using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class CashToGoldConfig
    {
        // NOTE: Results of 1000 gold and more are rounded to hundreds.
        private const int VirtualMoneyPrecision = 1000;

        public int RealMoneyMin { get; set; }

        public int RealMoneyMax { get; set; }

        public double RealMoneyDiscountMin { get; set; }

        public double RealMoneyDiscountMax { get; set; }

        internal int GetVirtualMoneyMin(double cashInGoldValue)
        {
            // Amounts of 1 or less short-circuit to 1, whatever the discount or cashInGoldValue,
            // so a zero amount also yields 1.
            if (this.RealMoneyMin <= 1)
            {
                return 1;
            }

            // Example: RealMoneyMin 5, discount 0.1, cashInGoldValue 0.01 gives 5 * 1.1 / 0.01 =
            // 550, returned as 550.
            var virtualMoneyMin = this.RealMoneyMin * (1.0 + this.RealMoneyDiscountMin) / cashInGoldValue;
            if (virtualMoneyMin < VirtualMoneyPrecision)
            {
                return (int)Math.Round(virtualMoneyMin);
            }
            else
            {
                // Example: 1234 becomes 1.234, rounds to 1.2 and returns 1200. Math.Round uses
                // banker's rounding by default, so 1250 becomes 1.25, rounds to 1.2 and returns
                // 1200.
                return (int)Math.Round(Math.Round(virtualMoneyMin / VirtualMoneyPrecision, 1) * VirtualMoneyPrecision);
            }
        }

        /// <summary>
        /// Mirrors GetVirtualMoneyMin, using RealMoneyMax and RealMoneyDiscountMax.
        /// </summary>
        internal int GetVirtualMoneyMax(double cashInGoldValue)
        {
            if (this.RealMoneyMax <= 1)
            {
                return 1;
            }

            var virtualMoneyMax = this.RealMoneyMax * (1.0 + this.RealMoneyDiscountMax) / cashInGoldValue;
            if (virtualMoneyMax < VirtualMoneyPrecision)
            {
                return (int)Math.Round(virtualMoneyMax);
            }
            else
            {
                return (int)Math.Round(Math.Round(virtualMoneyMax / VirtualMoneyPrecision, 1) * VirtualMoneyPrecision);
            }
        }
    }
}
