/*
 * One reward entry: gold, cash and soldier XP amounts expressed in gold, skill points, and a
 * DropWeight value.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class ResourceRewardConfig
    {
        public int Gold { get; set; }

        public int CashInGold { get; set; }

        public int SkillPoints { get; set; }

        public int SoldierXPInGold { get; set; }

        public int DropWeight { get; set; }
    }
}
