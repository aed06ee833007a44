/*
 * Settings for one skill grade: level-up price factor, real-money grade-up price and grade-up
 * time.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    using System;

    public class SkillGradeConfig
    {
        public SkillGrade Grade { get; set; }

        public double LevelUpPriceFactor { get; set; }

        public int GradeUpPriceReal { get; set; }

        public TimeSpan GradeUpTime { get; set; }
    }
}
