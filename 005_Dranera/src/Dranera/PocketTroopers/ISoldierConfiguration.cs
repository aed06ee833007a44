/*
 * Extends ISoldierConfigurationBase with a maximum level and lookups that return recruitment data
 * from a rookie, a reset count and a day cash income, a slot's unlock level, or per-class soldier
 * data.
 */
using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers
{
    public interface ISoldierConfiguration : ISoldierConfigurationBase
    {
        int MaxSoldierLevel { get; }

        SoldierRecruitmentData GetSoldierCreationData(Rookie soldierProfile, int freeTrainingResetsCount, int dayIncomeCash);

        InAppPurchaseSoldierRecruitmentData GetInAppPurchaseSoldierRecruitmentData(Rookie rookie, int freeTrainingResetsCount, int dayIncomeCash, LegendaryRookieProduct legendaryRookieProduct);

        int GetActiveSkillSlotUnlockLevel(int slotIndex);

        AbstractSoldierData GetSoldierData(SoldierClass soldierClass, int maxSoldierLevel, int maxSoldierTrainingsCount);
    }
}
