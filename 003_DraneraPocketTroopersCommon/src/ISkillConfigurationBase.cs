/*
 * Contract that converts between skill grade, level and points, and prices selling, levelling and
 * grading up a skill. Level, price and next-level lookups take a grade together with a point
 * total. GetGrade and GetPoints work the other way, starting from a level. Grade-up has both a
 * money price and a time.
 */
using System;

namespace Dranera.PocketTroopers.Common
{
    public interface ISkillConfigurationBase
    {
        int MaxLevel { get; }

        int MaxPoints { get; }

        int GetLevel(SkillGrade skillGrade, int skillPoints);

        int GetMinLevelForGrade(SkillGrade skillGrade);

        int GetMaxLevelForGrade(SkillGrade skillGrade);

        SkillGrade GetGrade(int skillLevel);

        int GetPoints(int skillLevel);

        int GetMinPointsForGrade(SkillGrade skillGrade);

        int GetMaxPointsForGrade(SkillGrade skillGrade);

        int GetPointsRequiredForNextLevel(SkillGrade skillGrade, int skillPoints);

        int GetSellPrice(SkillGrade skillGrade, int skillPoints);

        int GetLevelUpPrice(SkillGrade skillGrade, int skillPoints);

        Money GetGradeUpPrice(SkillGrade skillGrade);

        TimeSpan GetGradeUpTime(SkillGrade skillGrade);
    }
}
