/*
 * Derives soldier levels, stats, prices and refunds from the ClientConfig it receives, and builds
 * soldier profiles from them. Profile creation runs from GenerateLegendarySoldierProfile through
 * GenerateSoldierLevel and GenerateTrainingNumber into CreateSoldierProfile. CreateSoldierProfile
 * turns the level into experience and hands it to CreateSoldierStats, which turns the experience
 * back into a level and combines GetBaseParameters with GetTrainingParametersDistribution. The
 * class keeps no state beyond the config reference. Most lookups use LINQ First, so a missing
 * class, grade, level or training-number entry throws InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Common
{
    public class SoldierConfigurationBase : ISoldierConfigurationBase
    {
        /// <summary>
        /// Recruit pricing compares grades with &lt;=, so grades ordered at or below Uncommon in
        /// the enum are priced through the gold conversion.
        /// </summary>
        private const SoldierGrade MaxRecruitSoldierGradeForVirtualMoney = SoldierGrade.Uncommon;

        private readonly ClientConfig clientConfig;

        public SoldierConfigurationBase(ClientConfig clientConfig)
        {
            this.clientConfig = clientConfig;
        }

        public int NewSkillPrice
        {
            get { return clientConfig.GameConfig.SkillPointsToBuySkill; }
        }

        /// <summary>
        /// Picks the highest level whose ExperienceRequired is not above the experience given.
        /// Experience below every threshold makes Last throw.
        /// </summary>
        public int GetLevel(int experience)
        {
            return clientConfig.SoldierLevelsConfig
                .OrderBy(item => item.ExperienceRequired)
                .Last(item => item.ExperienceRequired <= experience)
                .Level;
        }

        public int GetMaxHealth(int healthPoints)
        {
            return clientConfig.GameConfig.GetHealthValue(healthPoints);
        }

        /// <summary>
        /// Levels at or above the last config entry are clamped to that entry's requirement, so
        /// they never fail the lookup below.
        /// </summary>
        public int GetExperience(int soldierLevel)
        {
            if (soldierLevel >= LastLevelConfig.Level)
            {
                return LastLevelConfig.ExperienceRequired;
            }

            return clientConfig.SoldierLevelsConfig.First(item => item.Level == soldierLevel).ExperienceRequired;
        }

        public int GetMaxTrainingNumber(int soldierLevel)
        {
            return clientConfig.SoldierLevelsConfig.First(item => item.Level == soldierLevel).MaxTrainingNumber;
        }

        public int GetMaxLevelForGrade(SoldierGrade soldierGrade)
        {
            return clientConfig.SoldierGradesConfig.First(item => item.Grade == soldierGrade).MaxLevel;
        }

        public bool IsGradeUpAvailable(SoldierGrade soldierGrade)
        {
            return clientConfig.SoldierGradesConfig.First(item => item.Grade == soldierGrade).CanGradeUp;
        }

        public Money GetGradeUpPrice(SoldierGrade soldierGrade)
        {
            return new Money(clientConfig.SoldierGradesConfig.First(item => item.Grade == soldierGrade).GradeUpPriceReal, 0);
        }

        /// <summary>
        /// Returns true only when the class lists the skill and the soldier's level meets that
        /// entry's SoldierLevelRequired. A missing class throws.
        /// </summary>
        public bool CanAssignSkill(SoldierClass soldierClass, int soldierLevel, SkillName skillName)
        {
            return clientConfig.SoldierClassesConfig.First(item => item.SoldierClass == soldierClass)
                .AvailableSkills.FirstOrDefault(item => item.Skill == skillName && item.SoldierLevelRequired <= soldierLevel) != null;
        }

        public IDictionary<BaseParameter, int> GetTrainingParametersDistribution(SoldierClass soldierClass)
        {
            return clientConfig.SoldierClassesConfig.First(sc => sc.SoldierClass == soldierClass).TrainingParametersDistribution
                .ToDictionary(
                    item => item.BaseParameter,
                    item => item.Value);
        }

        /// <summary>
        /// Multiplies each class base value by the level, then adds the grade impact. Example:
        /// Attack 3 per level at level 10 gives 30, and an impact of 5 makes 35. An impact on a
        /// parameter the class doesn't list throws KeyNotFoundException at the +=.
        /// </summary>
        public IDictionary<BaseParameter, int> GetBaseParameters(SoldierClass soldierClass, SoldierGrade soldierGrade, int soldierLevel)
        {
            var soldierClassConfig = clientConfig.SoldierClassesConfig
                .First(item => item.SoldierClass == soldierClass);

            var gradeConfig = clientConfig.SoldierGradeImpactsConfig
                .First(item => item.SoldierClass == soldierClass && item.Grade == soldierGrade);

            var dictionaryForLevel = soldierClassConfig.BaseParameters
                .ToDictionary(item => item.BaseParameter, item => item.Value * soldierLevel);

            var dictionaryForSoldierGrade = gradeConfig.BaseParametersImpact
                .ToDictionary(item => item.BaseParameter, item => item.Value);

            foreach (BaseParameter key in dictionaryForSoldierGrade.Keys)
            {
                dictionaryForLevel[key] += dictionaryForSoldierGrade[key];
            }

            return dictionaryForLevel;
        }

        /// <summary>
        /// Rejects non-legendary classes. It then bounds the level and training number by the
        /// legendary entry's min and max values, and uses that entry's fixed name with a default
        /// genome.
        /// </summary>
        public SoldierProfile GenerateLegendarySoldierProfile(SoldierClass legendaryClass,
            int maxSoldierLevel, int maxTrainingNumber)
        {
            AssertUtils.IsValidArg(SoldierClassUtils.IsLegendarySoldier(legendaryClass), "legendaryClass");

            var grade = SoldierGrade.Legendary;
            var soldierConfig = clientConfig.LegendarySoldiersConfigs.First(soldier => soldier.SoldierClass == legendaryClass);

            var gottenSoldierLevel = GenerateSoldierLevel(grade, maxSoldierLevel, soldierConfig.MinLevel, soldierConfig.MaxLevel);
            var gottenSoldierTrainingNumber = GenerateTrainingNumber(gottenSoldierLevel, maxTrainingNumber, soldierConfig.MinTrainingNumber, soldierConfig.MaxTrainingNumber);

            return CreateSoldierProfile(legendaryClass, grade, Genome.CreateDefault(), soldierConfig.FixedName, 
                gottenSoldierLevel, gottenSoldierTrainingNumber);
        }

        /// <summary>
        /// Sums the grade, level and training-number real prices, for example 50 + 30 + 20 = 100.
        /// For a grade up to Uncommon, that 100 is converted by GetGoldPriceInCash with
        /// dayIncomeCash and placed in the second Money argument. Higher grades keep the 100 in the
        /// first argument.
        /// </summary>
        public Money GetSoldierRecruitPrice(SoldierGrade grade, int level, int trainingsCount, int dayIncomeCash)
        {
            int recruitPriceByGrade = clientConfig.SoldierGradesConfig.First(item => item.Grade == grade).RecruitPriceReal;
            int recruitPriceByLevel = clientConfig.SoldierLevelsConfig.First(item => item.Level == level).RecruitPriceReal;
            int recruitPriceByTrainingsCount = clientConfig.TrainingNumbersConfig.First(item => item.Number == trainingsCount).RecruitPriceReal;

            int cashPrice = recruitPriceByGrade + recruitPriceByLevel + recruitPriceByTrainingsCount;
            if (grade <= MaxRecruitSoldierGradeForVirtualMoney)
            {
                return new Money(0, clientConfig.BasicPricesConfig.GetGoldPriceInCash(cashPrice, dayIncomeCash));
            }
            else
            {
                return new Money(cashPrice, 0);
            }
        }

        /// <summary>
        /// Takes the recruit price's Real part, or converts its Virtual part with
        /// GetCashPriceInGold when Real is 0. The amount is scaled by SoldierSellPriceReturnRate,
        /// capped at SoldierSellRefundLimitInGold and truncated. It is then converted with
        /// GetGoldPriceInCash into the second Money argument, so refunds always come in that
        /// component.
        /// </summary>
        public Money GetSoldierSellRefund(SoldierGrade grade, int level, int trainingsCount, int dayIncomeCash)
        {
            Money softPrice = GetSoldierRecruitPrice(grade, level, trainingsCount, dayIncomeCash);
            var result = (int)Math.Min(
                (softPrice.Real > 0 ? softPrice.Real : clientConfig.BasicPricesConfig.GetCashPriceInGold(softPrice.Virtual, dayIncomeCash)) *
                clientConfig.BasicPricesConfig.SoldierSellPriceReturnRate,
                clientConfig.BasicPricesConfig.SoldierSellRefundLimitInGold);
            return new Money(0, clientConfig.BasicPricesConfig.GetGoldPriceInCash(result, dayIncomeCash));
        }

        public SoldierProfile CreateSoldierProfile(SoldierClass soldierClass, SoldierGrade grade, 
            Genome genome, FullName name, int level, int trainingNumber)
        {
            var initialSkills = clientConfig.SoldierClassesConfig
                .First(item => item.SoldierClass == soldierClass)
                .InitialSkills;

            // The requested level is stored as experience through GetExperience, and
            // CreateSoldierStats recovers the level from it with GetLevel.
            var stats = CreateSoldierStats(soldierClass, grade, initialSkills, GetExperience(level), trainingNumber);

            return new SoldierProfile(soldierClass, name, genome, stats);
        }

        /// <summary>
        /// Aims at 90% of the army's highest level and clamps that into the range from levelMin to
        /// levelMax, with levelMin winning if the bounds cross. It then caps the result at the
        /// grade's max level, which beats levelMin. Example: 25 × 0.9 = 22.5 rounds to 22, because
        /// Math.Round rounds halves to even. Bounds of 10 to 20 give 20, and a grade max of 18
        /// gives 18.
        /// </summary>
        public int GenerateSoldierLevel(SoldierGrade grade, int maxLevelInArmy, int levelMin, int levelMax)
        {
            var maxLevel = GetMaxLevelForGrade(grade);
            var recommendedLevel = (int)Math.Round(maxLevelInArmy * 0.9);
            
            return Math.Min(
                maxLevel, 
                Math.Max(levelMin, 
                    Math.Min(levelMax, recommendedLevel)));
        }

        /// <summary>
        /// Uses the same clamping as GenerateSoldierLevel, but the final cap is the soldier level's
        /// MaxTrainingNumber, and a missing level throws.
        /// </summary>
        public int GenerateTrainingNumber(int soldierLevel, int maxTrainingNumberInArmy, int trainingNumberMin, int trainingNumberMax)
        {
            var maxTrainingNumber = GetMaxTrainingNumber(soldierLevel);
            var recommendedTrainingNumber = (int)Math.Round(maxTrainingNumberInArmy * 0.9);

            return Math.Min(
                maxTrainingNumber,
                Math.Max(trainingNumberMin,
                    Math.Min(trainingNumberMax, recommendedTrainingNumber)));
        }

        private InitialSoldierStats CreateSoldierStats(SoldierClass soldierClass, SoldierGrade soldierGrade,
            IList<InitialSkillConfig> initialSkills, int experience, int trainingsCount)
        {
            var stats = new InitialSoldierStats(initialSkills)
            {
                Grade = soldierGrade,
                Experience = experience,
                TrainingsCount = trainingsCount
            };

            var parameterDistribution = GetTrainingParametersDistribution(soldierClass);
            var baseParameterValues = GetBaseParameters(soldierClass, soldierGrade, GetLevel(experience));

            // Each stat is its base value plus its per-training gain times trainingsCount.
            // Example: 40 + 2 × 5 = 50. A parameter missing from either dictionary throws
            // KeyNotFoundException.
            stats.Accuracy = baseParameterValues[BaseParameter.Accuracy] + parameterDistribution[BaseParameter.Accuracy] * trainingsCount;
            stats.Attack = baseParameterValues[BaseParameter.Attack] + parameterDistribution[BaseParameter.Attack] * trainingsCount;
            stats.Defense = baseParameterValues[BaseParameter.Defense] + parameterDistribution[BaseParameter.Defense] * trainingsCount;
            stats.HealthPoints = baseParameterValues[BaseParameter.HealthPoints] + parameterDistribution[BaseParameter.HealthPoints] * trainingsCount;

            return stats;
        }

        /// <summary>
        /// Assumes the list's last entry is the highest level.
        /// </summary>
        private SoldierLevelConfig LastLevelConfig
        {
            get { return clientConfig.SoldierLevelsConfig.Last(); }
        }
    }
}
