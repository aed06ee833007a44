/*
 * One skill level row: its grade, the points tied to it and a selling price factor.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class SkillLevelConfig
    {
        public int Level { get; set; }

        public SkillGrade Grade { get; set; }

        public int Points { get; set; }

        public double SellingPriceFactor { get; set; }
    }
}
