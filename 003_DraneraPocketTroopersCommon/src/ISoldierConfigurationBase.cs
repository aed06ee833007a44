/*
 * Contract for soldier rules. It converts experience to level and back, and health points to max
 * health, and caps training and level per grade. It also decides grade-up availability and price,
 * and whether a class may take a skill at a given level. Base stats and the training stat spread
 * come back as dictionaries keyed by BaseParameter. It also generates legendary profiles, and its
 * recruit price and sell refund also take the player's daily cash income.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Common
{
    public interface ISoldierConfigurationBase
    {
        int NewSkillPrice { get; }

        int GetLevel(int experience);

        int GetMaxHealth(int healthPoints);

        int GetExperience(int soldierLevel);

        int GetMaxTrainingNumber(int soldierLevel);

        int GetMaxLevelForGrade(SoldierGrade soldierGrade);

        bool IsGradeUpAvailable(SoldierGrade soldierGrade);

        Money GetGradeUpPrice(SoldierGrade soldierGrade);

        bool CanAssignSkill(SoldierClass soldierClass, int soldierLevel, SkillName skillName);

        IDictionary<BaseParameter, int> GetBaseParameters(SoldierClass soldierClass, SoldierGrade soldierGrade, int soldierLevel);

        IDictionary<BaseParameter, int> GetTrainingParametersDistribution(SoldierClass soldierClass);

        SoldierProfile GenerateLegendarySoldierProfile(SoldierClass legendaryClass, int maxSoldierLevel, int maxTrainingNumber);

        Money GetSoldierRecruitPrice(SoldierGrade grade, int level, int trainingsCount, int dayIncomeCash);

        Money GetSoldierSellRefund(SoldierGrade grade, int level, int trainingsCount, int dayIncomeCash);
    }
}
