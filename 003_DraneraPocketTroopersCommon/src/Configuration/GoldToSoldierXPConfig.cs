/*
 * Pairs a gold amount with a double rate for gold to soldier XP.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class GoldToSoldierXPConfig
    {
        public int Gold { get; set; }

        public double Rate { get; set; }
    }
}
