/*
 * Settings for one soldier grade: its max level, the CanGradeUp flag, GradeUpPriceReal,
 * GradeUpTime and RecruitPriceReal.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class SoldierGradeConfig
    {
        public SoldierGrade Grade { get; set; }

        public int MaxLevel { get; set; }

        public bool CanGradeUp { get; set; }

        public int GradeUpPriceReal { get; set; }

        public System.TimeSpan GradeUpTime { get; set; }

        public int RecruitPriceReal { get; set; }
    }
}
