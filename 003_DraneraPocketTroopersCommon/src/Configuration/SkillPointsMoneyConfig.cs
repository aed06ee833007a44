/*
 * Holds a skill-point range and a price range, each as a minimum and a maximum.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class SkillPointsMoneyConfig
    {
        public int SkillPointsMin { get; set; }
        public int SkillPointsMax { get; set; }
        public int PriceMin { get; set; }
        public int PriceMax { get; set; }
    }
}
