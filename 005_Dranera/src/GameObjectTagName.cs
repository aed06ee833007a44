/*
 * Enumerates identifiers for buttons, views, grids, modes and similar objects across the game's
 * screens.
 */
using System;

public enum GameObjectTagName
{
    /// <summary>
    /// Marked Obsolete, so code that still refers to this member is flagged. It holds value 0, so
    /// removing it would shift every implicitly numbered member below it down by one.
    /// </summary>
    [Obsolete("Remove when v1.18.0 is released. Remove tag from the game object as well.")]
    RoomScreenAttackButtonTemp,
    CampaignButton,
    BattleHealButton,
    BattleReanimationButton,
    BattleAirStrikeButton,
    BriefingAttackButton,
    SoldierSwitcher,
    SkillsGridView,
    RoomScreenHomeButton,
    HospitalRoom,
    RoomScreenAttackButton,
    SoldierInfoChangeStateButton,
    TroopersListButton,
    ShopButton,
    SoldierTrainButton,
    /// <summary>
    /// The explicit 18 restarts the numbering. SoldierTrainButton above is 14, so 15 to 17 are
    /// unused. Members after this count up from 19, so HealingMode is 19 and StatsTabsView is 52.
    /// Inserting a member mid-list shifts every later value.
    /// </summary>
    AirStrikeMode = 18,
    HealingMode,
    ReanimationMode,
    BattlePreparationModesManager,
    OpponentSelectionPresenter,
    BattleAttackSettingsButton,
    BattleGrid,
    AttackSettingsMode,
    BattlePreparationGoButton,
    BattlePreparationHomeButton,
    BattlePreparationTimer,
    SetupBattleView,
    SkillsTabsView,
    WaveNumberView,
    RecruitButton,
    TrainingPopupStartTrainingButton,
    ImprovementsShopItemsParent,
    SoldierRecruitmentController,
    SoldierParametersScreenBackButton,
    ShopBaseUpgradesSection,
    VipCampaignSoldierPreviewMapPivot,
    VipCampaignBriefingMapPivot,
    SoldierParametersAttackButton,
    CampaignScreenAttackButton,
    RecruitSoldierButton,
    MilitaryBaseUpgradesButton,
    RoomScreenLockButton,
    BattleRewardSkill,
    ArsenalGridView,
    SoldierParametersArsenalTab,
    SoldierParameterCompleteTrainingOrHealingButton,
    RerollRectuitsButton,
    SoldierParameterEvolutionButton,
    CampaignTutorialStageMission3Button,
    StatsTabsView
}
