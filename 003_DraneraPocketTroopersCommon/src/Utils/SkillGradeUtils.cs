/*
 * Walks the SkillGrade enum as an ordered scale. A cached list from Enum.GetValues, sorted by
 * underlying value, supplies the lowest and highest grades. Prev and Next step the integer value
 * by one and stay put at either end, and GetRange filters the list up to a grade.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dranera.PocketTroopers.Common.Utils
{
    public static class SkillGradeUtils
    {
        private static readonly IEnumerable<SkillGrade> gradeEnumValues =
            Enum.GetValues(typeof(SkillGrade)).Cast<SkillGrade>().ToList();

        public static SkillGrade First
        {
            get { return gradeEnumValues.First(); }
        }

        public static SkillGrade Last
        {
            get { return gradeEnumValues.Last(); }
        }

        public static SkillGrade Prev(this SkillGrade skillGrade)
        {
            if (IsFirst(skillGrade))
            {
                return skillGrade;
            }

            // Only reached when the grade is not First, so stepping down never goes below the
            // lowest grade.
            return (SkillGrade)((int)skillGrade - 1);
        }

        public static SkillGrade Next(this SkillGrade skillGrade)
        {
            if (IsLast(skillGrade))
            {
                return skillGrade;
            }

            return (SkillGrade)((int)skillGrade + 1);
        }

        public static bool IsFirst(this SkillGrade source)
        {
            return source == First;
        }

        public static bool IsLast(this SkillGrade source)
        {
            return source == Last;
        }

        public static IEnumerable<SkillGrade> GetRange(SkillGrade maxInclusive)
        {
            // Lazy: the filter runs over the cached list again on each enumeration. Passing First
            // yields just that grade.
            return gradeEnumValues.Where(item => (int)item <= (int)maxInclusive);
        }
    }
}
