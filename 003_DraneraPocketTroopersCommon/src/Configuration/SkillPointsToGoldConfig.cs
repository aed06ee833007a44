/*
 * One skill-point price band: points in [SkillPointsMin, SkillPointsMax) are priced along a line
 * from PriceMin to PriceMax.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class SkillPointsToGoldConfig
    {
        public int SkillPointsMin { get; set; }

        public int SkillPointsMax { get; set; }

        public int PriceMin { get; set; }

        public int PriceMax { get; set; }
    }
}
