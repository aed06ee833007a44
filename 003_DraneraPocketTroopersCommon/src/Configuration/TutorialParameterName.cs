/*
 * Tutorial parameter names sit in numbered blocks whose first members are pinned at 0, 10, 20 and
 * 30, and each block then counts up one by one.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    /// <summary>
    /// Represents tutorial parameters.
    /// </summary>
    public enum TutorialParameterName
    {
        LocationName = 0,
        ObjectTag,
        ButtonTag,
        PreparationMode,
        RepeatTimes,
        BattleCamp,
        /// <summary>
        /// Restarts numbering at 10. BattleCamp took 5, so 6 to 9 are unassigned.
        /// </summary>
        SoldierHealthLessThan = 10,
        StarsNotLessThan,
        SoldiersNotLessThan,
        CashNotLessThan,
        OpponentSoldiersMoreThan,
        AttacksCountLessThan,
        /// <summary>
        /// This block runs from 20 to HasEmptySkillSlots at 26.
        /// </summary>
        HasHealings = 20,
        HasAirstrikes,
        HasResurrections,
        HasDeadSoldiers,
        HasMergedSkills,
        HasMilitaryBaseUpgrades,
        HasEmptySkillSlots,
        /// <summary>
        /// The last block runs from 30 to HasAliveSoldiers at 42.
        /// </summary>
        HasFighters = 30,
        HasTrainedSoldiers,
        HasTrainingSoldiers,
        HasUnoccupiedSoldiers,
        HasWounedSoldiers,
        HasSkillsToMerge,
        TutorialPartName,
        IsTutorialPartCompleted,
        CampaignMissionId,
        IsCampaignMissionCompleted,
        SoldierGrade,
        SoldierLevel,
        HasAliveSoldiers
    }
}
