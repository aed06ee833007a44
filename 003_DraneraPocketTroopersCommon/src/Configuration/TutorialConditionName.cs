/*
 * Names the kinds of tutorial condition. Values are implicit, running from 0 for AndCondition to
 * 10 for SoldierStateCondition, so inserting or reordering members renumbers the ones after them.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public enum TutorialConditionName
    {
        AndCondition,
        OrCondition,
        ArmyStateCondition,
        BattleStateCondition,
        LocationCondition,
        PlayerStateCondition,
        PrepareToMultiwaveBattleCondition,
        AlwaysFalseCondition,
        TutorialCondition,
        CampaignCondition,
        SoldierStateCondition
    }
}
