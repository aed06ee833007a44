/*
 * Holds the game's flat prices and price tables, and converts time, skill points, cash and soldier
 * XP into gold and back. The time, skill point and cash conversions take the first band in a list
 * whose half-open range holds the input, fall back to the last band when none does, and evaluate
 * the straight line through that band's two end points. The inverse gold conversions solve the
 * same line for the input instead. The XP conversions use the rate of the highest threshold at or
 * below the input. Every list starts empty and is filled by the caller, and the fallback to Last
 * throws InvalidOperationException while a list is still empty.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Dranera.PocketTroopers.Common;

    public class BasicPricesConfig
    {
        public BasicPricesConfig()
        {
            this.TimeGoldConfigs = new List<TimeToGoldConfig>();
            this.SkillPointsGoldConfigs = new List<SkillPointsToGoldConfig>();
            this.CashGoldConfigs = new List<CashToGoldConfig>();
            this.SoldierXPGoldConfigs = new List<SoldierXPToGoldConfig>();
            this.GoldSoldierXPConfigs = new List<GoldToSoldierXPConfig>();

            // Flat prices start at Money.Zero until configuration assigns them.
            this.BattleHealingRefillPrice = Money.Zero;
            this.BattleResurrectionRefillPrice = Money.Zero;
            this.BattleAirStrikeRefillPrice = Money.Zero;
            this.SteroidsPrice = Money.Zero;
            this.PlayerRenamePrice = Money.Zero;
        }

        public IList<TimeToGoldConfig> TimeGoldConfigs { get; private set; }

        public IList<SkillPointsToGoldConfig> SkillPointsGoldConfigs { get; private set; }

        public IList<CashToGoldConfig> CashGoldConfigs { get; private set; }

        public IList<SoldierXPToGoldConfig> SoldierXPGoldConfigs { get; private set; }

        public IList<GoldToSoldierXPConfig> GoldSoldierXPConfigs { get; private set; }

        public Money BattleAirStrikeRefillPrice { get; set; }

        public Money BattleHealingRefillPrice { get; set; }

        public Money BattleResurrectionRefillPrice { get; set; }

        public Money SteroidsPrice { get; set; }

        public Money PlayerRenamePrice { get; set; }

        public int FreePlayerRenamesCount { get; set; }

        public int DayExpenseGold { get; set; }

        public double SoldierSellPriceReturnRate { get; set; }

        public int SoldierSellRefundLimitInGold { get; set; }

        public double CashToGoldConversionRate { get; set; }

        public double SkillPointsToGoldConversionRate { get; set; }

        public double SoldierXPToGoldConversionRate { get; set; }

        public Money PurchaseConfirmationLimit { get; set; }

        /// <summary>
        /// A negative duration costs nothing. Bands are matched in seconds on [TimeMin, TimeMax),
        /// and a duration past every band is priced by extending the last band's line.
        /// </summary>
        public int GetTimePriceInGold(TimeSpan time)
        {
            if (time < TimeSpan.Zero)
            {
                return 0;
            }

            var config = this.TimeGoldConfigs.FirstOrDefault(item => item.TimeMin <= time.TotalSeconds
                && time.TotalSeconds < item.TimeMax);

            if (config == null)
            {
                config = this.TimeGoldConfigs.Last();
            }

            // k is the slope and b the intercept of the line through (TimeMin, PriceMin) and
            // (TimeMax, PriceMax). For a band of 0 to 3600 seconds priced 1 to 10, k is 9 / 3600 =
            // 0.0025 and b is (1 * 3600 - 10 * 0) / 3600 = 1, so 1800 seconds gives 5.5.
            double kRound = config.PriceMax - config.PriceMin;
            double bRound = config.TimeMax - config.TimeMin;
            var k = kRound / bRound;
            var b = (config.PriceMin * config.TimeMax - config.PriceMax * config.TimeMin) / bRound;

            // Math.Round rounds midpoints to the even neighbour, so 5.5 becomes 6 and 4.5 becomes
            // 4. The checked cast throws OverflowException when the result does not fit in an int.
            return checked((int)Math.Round((k * time.TotalSeconds) + b));
        }

        /// <summary>
        /// Works the same way as the time price, with integer bands on [SkillPointsMin,
        /// SkillPointsMax). Negative input costs nothing.
        /// </summary>
        public int GetSkillPointsPriceInGold(int skillPoints)
        {
            if (skillPoints < 0)
            {
                return 0;
            }

            var config = this.SkillPointsGoldConfigs.FirstOrDefault(
                item => item.SkillPointsMin <= skillPoints && skillPoints < item.SkillPointsMax);

            if (config == null)
            {
                config = this.SkillPointsGoldConfigs.Last();
            }

            double kRound = config.PriceMax - config.PriceMin;
            double bRound = config.SkillPointsMax - config.SkillPointsMin;
            var k = kRound / bRound;
            var b = (config.PriceMin * config.SkillPointsMax - config.PriceMax * config.SkillPointsMin) / bRound;

            return checked((int)Math.Round((k * skillPoints) + b));
        }

        /// <summary>
        /// Inverts GetSkillPointsPriceInGold. A band whose PriceMin equals the gold exactly returns
        /// its SkillPointsMin with no rounding. Otherwise the band is chosen by price range and x =
        /// (gold - b) / k is solved. For a band of 0 to 100 points priced 0 to 50, k is 0.5 and b
        /// is 0, so 20 gold gives 40 points.
        /// </summary>
        public int GetGoldPriceInSkillPoints(int goldValue)
        {
            if (goldValue < 0)
            {
                return 0;
            }

            var exactConfig = this.SkillPointsGoldConfigs.FirstOrDefault(item => item.PriceMin == goldValue);

            if (exactConfig != null)
            {
                return exactConfig.SkillPointsMin;
            }

            var config = this.SkillPointsGoldConfigs.FirstOrDefault(
                item => item.PriceMin <= goldValue && goldValue < item.PriceMax);

            if (config == null)
            {
                config = this.SkillPointsGoldConfigs.Last();
            }

            double kRound = config.PriceMax - config.PriceMin;
            double bRound = config.SkillPointsMax - config.SkillPointsMin;
            var k = kRound / bRound;
            var b = (config.PriceMin * config.SkillPointsMax - config.PriceMax * config.SkillPointsMin) / bRound;

            return checked((int)Math.Round((goldValue - b) / k));
        }

        /// <summary>
        /// Sorts the table by threshold and takes the rate of the last entry at or below the input.
        /// With thresholds 0 at rate 0.1 and 1000 at rate 0.05, 1500 XP costs 75 gold. Last throws
        /// when no threshold is at or below the input.
        /// </summary>
        public int GetSoldierXPPriceInGold(int soldierXP)
        {
            if (soldierXP < 0)
            {
                return 0;
            }

            var rate = this.SoldierXPGoldConfigs.OrderBy(item => item.SoldierXP)
                .Last(item => item.SoldierXP <= soldierXP).Rate;
            return checked((int)Math.Round(soldierXP * rate));
        }

        /// <summary>
        /// Mirrors GetSoldierXPPriceInGold, using the Gold thresholds of the gold-to-XP table.
        /// </summary>
        public int GetGoldPriceInSoldierXP(int goldValue)
        {
            if (goldValue < 0)
            {
                return 0;
            }

            var rate = this.GoldSoldierXPConfigs.OrderBy(item => item.Gold)
                .Last(item => item.Gold <= goldValue).Rate;
            return checked((int)Math.Round(goldValue * rate));
        }

        /// <summary>
        /// Zero or negative cash costs nothing. The band limits are virtual-money amounts derived
        /// from cashInGoldValue, the ratio of DayExpenseGold to dayIncomeCash. Because that ratio
        /// is computed in double, a zero dayIncomeCash does not throw here.
        /// </summary>
        public int GetCashPriceInGold(int cashValue, int dayIncomeCash)
        {
            if (cashValue <= 0)
            {
                return 0;
            }

            var cashInGoldValue = this.DayExpenseGold / (double)dayIncomeCash;
            var config = this.CashGoldConfigs.FirstOrDefault(item => item.GetVirtualMoneyMin(cashInGoldValue) <= cashValue
                && cashValue < item.GetVirtualMoneyMax(cashInGoldValue));

            if (config == null)
            {
                config = this.CashGoldConfigs.Last();
            }

            // Here the line maps a virtual cash amount (x) to a real-money gold price (y), built
            // from the band's scaled virtual limits.
            double kRound = config.RealMoneyMax - config.RealMoneyMin;
            double bRound = config.GetVirtualMoneyMax(cashInGoldValue) - config.GetVirtualMoneyMin(cashInGoldValue);
            var k = kRound / bRound;
            var b = (config.RealMoneyMin * config.GetVirtualMoneyMax(cashInGoldValue)
                - config.RealMoneyMax
                * config.GetVirtualMoneyMin(cashInGoldValue)) / bRound;

            return checked((int)Math.Round((k * cashValue) + b));
        }

        /// <summary>
        /// Inverts GetCashPriceInGold. An exact RealMoneyMin match returns that band's scaled
        /// virtual minimum directly. Otherwise the band is chosen by its gold range and the line is
        /// solved for cash.
        /// </summary>
        public int GetGoldPriceInCash(int goldValue, int dayIncomeCash)
        {
            if (goldValue <= 0)
            {
                return 0;
            }

            var cashInGoldValue = this.DayExpenseGold / (double)dayIncomeCash;
            var exactConfig = this.CashGoldConfigs.FirstOrDefault(item => item.RealMoneyMin == goldValue);

            if (exactConfig != null)
            {
                return exactConfig.GetVirtualMoneyMin(cashInGoldValue);
            }

            var config = this.CashGoldConfigs.FirstOrDefault(
                item => item.RealMoneyMin <= goldValue && goldValue < item.RealMoneyMax);

            if (config == null)
            {
                config = this.CashGoldConfigs.Last();
            }

            double kRound = config.RealMoneyMax - config.RealMoneyMin;
            double bRound = config.GetVirtualMoneyMax(cashInGoldValue) - config.GetVirtualMoneyMin(cashInGoldValue);
            var k = kRound / bRound;
            var b = (config.RealMoneyMin * config.GetVirtualMoneyMax(cashInGoldValue)
                     - config.RealMoneyMax * config.GetVirtualMoneyMin(cashInGoldValue)) / bRound;

            return checked((int)Math.Round((goldValue - b) / k));
        }

        /// <summary>
        /// Rename numbers up to and including FreePlayerRenamesCount are free. With a count of 2,
        /// rename numbers 1 and 2 cost Money.Zero and number 3 costs PlayerRenamePrice.
        /// </summary>
        public Money GetPlayerRenamePrice(int renameNumber)
        {
            if (renameNumber <= this.FreePlayerRenamesCount)
            {
                return Money.Zero;
            }

            return this.PlayerRenamePrice;
        }
    }
}
