/*
 * Pairs a soldier XP amount with a double rate for soldier XP to gold.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class SoldierXPToGoldConfig
    {
        public int SoldierXP { get; set; }

        public double Rate { get; set; }
    }
}
