/*
 * Treats SoldierGrade as an ordered scale backed by a list built once from Enum.GetValues, which
 * orders by underlying value, so First and Last read the two ends. Prev and Next move the integer
 * value by one and return the input unchanged at the matching end. GetRange keeps every grade
 * whose value does not exceed the given one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dranera.PocketTroopers.Common.Utils
{
    public static class SoldierGradeUtils
    {
        private static readonly IEnumerable<SoldierGrade> gradeEnumValues = 
            Enum.GetValues(typeof(SoldierGrade)).Cast<SoldierGrade>().ToList();

        public static SoldierGrade First
        {
            get { return gradeEnumValues.First(); }
        }

        public static SoldierGrade Last
        {
            get { return gradeEnumValues.Last(); }
        }

        public static SoldierGrade Prev(this SoldierGrade soldierGrade)
        {
            if (IsFirst(soldierGrade))
            {
                return soldierGrade;
            }

            return (SoldierGrade)((int)soldierGrade - 1);
        }

        public static SoldierGrade Next(this SoldierGrade soldierGrade)
        {
            if (IsLast(soldierGrade))
            {
                return soldierGrade;
            }

            // IsLast guards this step, so Next of Last returns Last rather than a value past the
            // end of the enum.
            return (SoldierGrade)((int)soldierGrade + 1);
        }

        public static bool IsFirst(this SoldierGrade source)
        {
            return source == First;
        }

        public static bool IsLast(this SoldierGrade source)
        {
            return source == Last;
        }

        public static IEnumerable<SoldierGrade> GetRange(SoldierGrade maxInclusive)
        {
            // Evaluated again each time the result is enumerated, and yields grades in ascending
            // value order.
            return gradeEnumValues.Where(item => (int)item <= (int)maxInclusive);
        }
    }
}
