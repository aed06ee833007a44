/*
 * Percentage bonuses for gold, cash and skill points, with a flag saying whether any of them is
 * set.
 */
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class ResourceBonusConfig
    {
        public double GoldBonusPercent { get; set; }

        public double CashBonusPercent { get; set; }

        public double SkillPointsBonusPercent { get; set; }

        public bool HasBonuses
        {
            get
            {
                // True when any percentage differs from exactly zero. A negative value counts as a
                // bonus, and NaN also gives true because NaN == 0 is false.
                return !(this.GoldBonusPercent == 0d) ||
                       !(this.CashBonusPercent == 0d) ||
                       !(this.SkillPointsBonusPercent == 0d);
            }
        }
    }
}
