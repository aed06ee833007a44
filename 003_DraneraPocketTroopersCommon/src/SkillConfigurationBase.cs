/*
 * Answers skill-progression questions by querying the SkillLevelsConfig and SkillGradesConfig
 * lists of the ClientConfig it is given. It keeps no other state. Points are mapped to a level
 * through GetSkillLevelConfig, which picks the highest points threshold within a grade. Prices,
 * next-level costs and grade bounds are built on that lookup or on direct lookups by level or
 * grade. Those direct lookups throw InvalidOperationException when no entry matches.
 */
using System;
using System.Linq;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Common
{
    public class SkillConfigurationBase : ISkillConfigurationBase
    {
        private readonly ClientConfig clientConfig;

        public SkillConfigurationBase(ClientConfig clientConfig)
        {
            AssertUtils.NotNull(clientConfig, "clientConfig");

            this.clientConfig = clientConfig;
        }

        /// <summary>
        /// Relies on the last SkillLevelsConfig entry being the top level across all grades.
        /// </summary>
        public int MaxLevel
        {
            get { return clientConfig.SkillLevelsConfig.Last().Level; } 
        }

        public int MaxPoints
        {
            get { return clientConfig.SkillLevelsConfig.Last().Points; }
        }

        public int GetLevel(SkillGrade skillGrade, int skillPoints)
        {
            return GetSkillLevelConfig(skillGrade, skillPoints).Level;
        }

        /// <summary>
        /// Returns the grade's lowest-points entry. LINQ First throws if the grade has no entries,
        /// and the other grade-bound methods behave the same way.
        /// </summary>
        public int GetMinLevelForGrade(SkillGrade skillGrade)
        {
            return clientConfig.SkillLevelsConfig
                .Where(item => item.Grade == skillGrade)
                .OrderBy(item => item.Points)
                .First()
                .Level;
        }

        public int GetMaxLevelForGrade(SkillGrade skillGrade)
        {
            return clientConfig.SkillLevelsConfig
                .Where(item => item.Grade == skillGrade)
                .OrderBy(item => item.Points)
                .Last()
                .Level;
        }

        /// <summary>
        /// If several entries share a level, the first one in list order wins.
        /// </summary>
        public SkillGrade GetGrade(int skillLevel)
        {
            var skillLevelConfig = clientConfig.SkillLevelsConfig
                .FirstOrDefault(item => item.Level == skillLevel);

            if (skillLevelConfig == null)
            {
                throw new InvalidOperationException(string.Format("Can't find skill level config for skill level {0}", skillLevel));
            }

            return skillLevelConfig.Grade;
        }

        public int GetPoints(int skillLevel)
        {
            var skillLevelConfig = clientConfig.SkillLevelsConfig
                .FirstOrDefault(item => item.Level == skillLevel);

            if (skillLevelConfig == null)
            {
                throw new InvalidOperationException(string.Format("Can't find skill level config for skill level {0}", skillLevel));
            }

            return skillLevelConfig.Points;
        }

        public int GetMinPointsForGrade(SkillGrade skillGrade)
        {
            return clientConfig.SkillLevelsConfig
                .Where(item => item.Grade == skillGrade)
                .OrderBy(item => item.Points)
                .First()
                .Points;
        }

        public int GetMaxPointsForGrade(SkillGrade skillGrade)
        {
            return clientConfig.SkillLevelsConfig
               .Where(item => item.Grade == skillGrade)
               .OrderBy(item => item.Points)
               .Last()
               .Points;
        }

        /// <summary>
        /// The next level is looked up by level alone, so it may belong to the next grade. Example:
        /// at 180 points on level 2, with level 3 needing 250 points, the result is 70. At MaxLevel
        /// the result is 0.
        /// </summary>
        public int GetPointsRequiredForNextLevel(SkillGrade skillGrade, int skillPoints)
        {
            if (MaxLevel == GetLevel(skillGrade, skillPoints))
            {
                return 0;
            }

            int level = GetLevel(skillGrade, skillPoints) + 1;
            return GetPoints(level) - skillPoints;
        }

        /// <summary>
        /// Multiplies the points by the current level's SellingPriceFactor, and the int cast
        /// truncates toward zero. Example: 180 × 0.5 gives 90.
        /// </summary>
        public int GetSellPrice(SkillGrade skillGrade, int skillPoints)
        {
            var skillLevelConfig = GetSkillLevelConfig(skillGrade, skillPoints);
            return (int)(skillPoints * skillLevelConfig.SellingPriceFactor);
        }

        /// <summary>
        /// Multiplies the missing points by the grade's LevelUpPriceFactor, so a skill at MaxLevel
        /// costs 0.
        /// </summary>
        public int GetLevelUpPrice(SkillGrade skillGrade, int skillPoints)
        {
            int pointsRequired = GetPointsRequiredForNextLevel(skillGrade, skillPoints);
            var skillGradeConfig = GetGradeConfig(skillGrade);

            return (int) (pointsRequired*skillGradeConfig.LevelUpPriceFactor);
        }

        /// <summary>
        /// The grade's GradeUpPriceReal goes into the first Money argument, with zero in the
        /// second.
        /// </summary>
        public Money GetGradeUpPrice(SkillGrade skillGrade)
        {
            return new Money(GetGradeConfig(skillGrade).GradeUpPriceReal, 0);
        }

        public TimeSpan GetGradeUpTime(SkillGrade skillGrade)
        {
            return GetGradeConfig(skillGrade).GradeUpTime;
        }

        /// <summary>
        /// Within the grade, sorts entries by points and takes the last threshold that is not above
        /// skillPoints. Example: thresholds 0, 100 and 250 at levels 1, 2 and 3, with 180 points,
        /// give level 2. Points below the grade's lowest threshold throw.
        /// </summary>
        private SkillLevelConfig GetSkillLevelConfig(SkillGrade skillGrade, int skillPoints)
        {
            var skillLevelConfig = clientConfig.SkillLevelsConfig
                .Where(item => item.Grade == skillGrade)
                .OrderBy(item => item.Points)
                .LastOrDefault(item => item.Points <= skillPoints);

            if (skillLevelConfig == null)
            {
                throw new InvalidOperationException(string.Format(
                    "Can't find skill level config for skill grade {0} and skill points {1}",
                    skillGrade, skillPoints));
            }

            return skillLevelConfig;
        }

        private SkillGradeConfig GetGradeConfig(SkillGrade skillGrade)
        {
            var gradeConfig = clientConfig.SkillGradesConfig.FirstOrDefault(item => item.Grade == skillGrade);

            if (gradeConfig == null)
            {
                throw new InvalidOperationException(string.Format("Can't find skill grade config for grade {0}", skillGrade));
            }

            return gradeConfig;
        }
    }
}
