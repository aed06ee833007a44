/*
 * Shared numeric and string constants for soldiers, slots, arenas, purchase requests and
 * simulation. The internal base values are visible only within this assembly.
 */
namespace Dranera.PocketTroopers.Common
{
    public static class Constants
    {
        internal const int WeaponSkillBaseValue = 100;
        internal const int AbilitySkillBaseValue = 200;

        internal const int PlayerSoldierClassBaseValue = 0;
        /// <summary>
        /// Each girl base value is 50 above its matching base value: 0 becomes 50, and 300 becomes
        /// 350.
        /// </summary>
        internal const int PlayerSoldierClassGirlBaseValue = 50;
        internal const int EnemySoldierClassBaseValue = 100;
        internal const int BossSoldierClassBaseValue = 200;
        internal const int LegendarySoldierClassBaseValue = 300;
        internal const int LegendarySoldierClassGirlBaseValue = 350;

        public static readonly int SoldierCommonSlotsCount = 12;
        /// <summary>
        /// Round-trip date-time pattern with seven fractional-second digits, plus K for the
        /// time-zone designator.
        /// </summary>
        public static readonly string DateTimeFormat = "yyyy'-'MM'-'dd'T'HH':'mm':'ss.fffffffK";
        public static readonly int SoldierActiveSlotsCount = 4;
        /// <summary>
        /// The active slots take 4 indices starting at 100, so they run from 100 to 103, below the
        /// arsenal start at 200.
        /// </summary>
        public static readonly int SoldierActiveSlotsStartIndex = 100;
        public static readonly int ArsenalSlotsStartIndex = 200;
        public static readonly int DefaultArenaWidth = 10;
        public static readonly int DefaultArenaDepth = 6;
        public static readonly string PurchaseRequestKeyReceiptData = "receiptData";
        public static readonly string PurchaseRequestKeySignature = "signature";
        public static readonly int NotInFightingSquadIndex = -1;
        public static readonly int SimulationRoundsMax = 20;
    }
}
