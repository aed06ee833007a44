/*
 * Names the user actions a tutorial can wait for. All 31 members take implicit values 0 to 30 in
 * declaration order, so inserting one renumbers every member after it.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public enum TutorialWaitUserActionName
    {
        /// <summary>
        /// PurchaseSkill is 0 and therefore the default value.
        /// </summary>
        PurchaseSkill,
        ClosePopup,
        EquipSkill,
        SelectHQSoldier,
        VisitLocation,
        MergeSkill,
        InteractWithObject,
        OpenPlayerStats,
        TapSkill,
        FinishTraining,
        SelectTrainingStats,
        SelectWoundedSoldier,
        SetBattleAirStrikeTarget,
        HealBattleSoldier,
        ResurrectBattleSoldier,
        SelectBattlePreparationMode,
        DisplayAvailableOpponents,
        TapScreen,
        ClickButton,
        SelectBattleSoldier,
        OpenHeadquartersOverview,
        SelectRookie,
        SelectAidKitInShop,
        AcquireBaseUpgrade,
        OpenMap,
        SelectLivingSpaceUpgradeInShop,
        SelectHospitalSoldier,
        SetBattleAttackTarget,
        TapBattleRewardSkill,
        EquipSkillFromArsenal,
        /// <summary>
        /// Last member, value 30.
        /// </summary>
        FocusCameraOnFirstSoldierInHospital
    }
}
