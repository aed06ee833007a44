/*
 * Defines the game's text keys as string constants inside nested static classes, with a handful of
 * literal English phrases among them. There is no state and no method: a caller reads a field by
 * its full dotted path, such as LocKeys.Popups.Confirm.YES_BUTTON, and passes the value on. Values
 * containing {0} or {1} are composite-format templates whose slots must be filled, for example
 * with string.Format, before the result is a complete string; every other value is complete as
 * written. Because every member is const, the C# compiler copies each value into the code that
 * reads it, so a changed value only reaches another assembly after that assembly is rebuilt, and
 * any of these values can serve as a case label or an attribute argument.
 */
using System;

/// <summary>
/// Declared static and holding only nested static classes, so it can be neither instantiated nor
/// inherited. The nesting gives each key its own dotted path, which lets short field names such as
/// TITLE, TEXT or BUTTON repeat under different parents without clashing.
/// </summary>
public static class LocKeys
{
    /// <summary>
    /// Keys for rewarded-ad offers: a price label, a product name and description pair that each
    /// take one template argument, a battles-count text, and one label for each instant action.
    /// </summary>
    public static class AdvertisementRewards
    {
        /// <summary>
        /// The field name starts with FREE_SHOP but the value starts with Advertisement, and
        /// lookups see only the value. Popups.Shop.FREE_PRODUCT_PRICE is a separate constant whose
        /// value is "FreeProductPrice", so the two fields lead to different entries.
        /// </summary>
        public const string FREE_SHOP_PRODUCT_PRICE = "AdvertisementShopProductPrice";
        /// <summary>
        /// The slot sits in the middle of the key, so the argument lands between the fixed prefix
        /// and suffix: string.Format with 3 gives "Advertisement3ShopProductName". A string
        /// argument works the same way, because Format inserts the ToString form of each argument.
        /// </summary>
        public const string ADVERTISEMENT_SHOP_PRODUCT_NAME = "Advertisement{0}ShopProductName";
        /// <summary>
        /// Takes the same argument as ADVERTISEMENT_SHOP_PRODUCT_NAME. Formatting both templates
        /// with one value, for example 3, yields a matching pair, here
        /// "Advertisement3ShopProductName" and "Advertisement3ShopProductDescription".
        /// </summary>
        public const string ADVERTISEMENT_SHOP_PRODUCT_DESCRIPTION = "Advertisement{0}ShopProductDescription";
        public const string REQUIRED_BATTLES_COUNT = "RequiredBattlesCountText";

        /// <summary>
        /// Each of the five instant-action labels ends in Text and has no slot, so it is used
        /// exactly as written. Passing one of them to string.Format with arguments returns it
        /// unchanged, because the extra arguments are ignored.
        /// </summary>
        public const string SPEED_UP = "SpeedUpText";
        public const string INSTANT_HEAL = "InstantHealText";
        public const string INSTANT_TRAINING = "InstantTrainingText";
        public const string INSTANT_SUMMON = "InstantSummonText";
        public const string INSTANT_EVOLUTION = "InstantEvolutionText";
    }

    /// <summary>
    /// Holds a single template for content-loading text.
    /// </summary>
    public static class AssetBundles
    {
        /// <summary>
        /// The slot is at the end, so formatting appends the argument: 2 gives
        /// "ContentLoadingText2". Calling string.Format with no argument throws FormatException,
        /// because the template refers to index 0.
        /// </summary>
        public const string CONTENT_LOADING_TEXT = "ContentLoadingText{0}";
    }

    /// <summary>
    /// Keys for the battle screen: mode tips, consumable labels, reward titles and
    /// class-restriction labels. SPEED_MODE_NAME is the only template in this class.
    /// </summary>
    public static class Battle
    {
        public const string REPLAY = "Replay";
        public const string VIDEO = "Video";

        /// <summary>
        /// Of the seven tip values, the five mode tips end in _tip, while the two friends-help tips
        /// use plain camel-case words. Each value is kept exactly as shown here, "Ressurection_tip"
        /// included.
        /// </summary>
        public const string HEAL_MODE_TIP = "Heal_tip";
        public const string REANIMATION_MODE_TIP = "Ressurection_tip";
        public const string TACTIC_MODE_TIP = "Tactic_tip";
        /// <summary>
        /// The two airstrike tips share the Airstrike prefix; the SET variant adds _Set before
        /// _tip.
        /// </summary>
        public const string AIRSTRIKE_MODE_SELECT_TIP = "Airstrike_tip";
        public const string AIRSTRIKE_MODE_SET_TIP = "Airstrike_Set_tip";
        public const string FRIENDS_HELP_SELECT_TIP = "SelectTrooperHelp";
        public const string FRIENDS_HELP_INVITE_TIP = "NoFriendsForHelp";

        public const string AID_KITS = "AidKits";
        public const string AIRSTRIKES = "AirStrikes";
        public const string REANIMATION_UNITS = "ReanimationUnits";
        public const string HEALING_TIMER_TEXT = "HealingTimerText";
        public const string LEVLE_IP = "TrooperLevelUp";
        public const string WAVE_NAME = "WaveNameTemplate";
        public const string TUTORIAL_ARMY_KEY = "MyArmyKey";
        /// <summary>
        /// These four reward-title values all end in BonusReward and differ only in their prefix:
        /// Hero, Rank, Ad or Multiplier.
        /// </summary>
        public const string HERO_REWARD_TITLE = "HeroBonusReward";
        public const string RANK_REWARD_TITLE = "RankBonusReward";
        public const string AD_REWARD_TITLE = "AdBonusReward";
        public const string MULTIPLIER_REWARD_TITLE = "MultiplierBonusReward";
        /// <summary>
        /// These are the label forms of the class-restriction text. Hints.CLASSES_REQUIRED and
        /// Hints.CLASSES_FORBIDDEN hold the values without the Label suffix and are separate keys.
        /// </summary>
        public const string CLASSES_REQUIRED_LABEL = "ClassesRequiredLabel";
        public const string CLASSES_FORBIDDEN_LABEL = "ClassesForbiddenLabel";
        public const string DAILY_BOSS_ATTEMPTS_COUNT = "DailyBossAttemptsLabel";
        /// <summary>
        /// Formatting with 2 gives "SpeedName2". The argument is the only part that varies between
        /// speed modes.
        /// </summary>
        public const string SPEED_MODE_NAME = "SpeedName{0}";
    }
    /// <summary>
    /// One key for an empty squad, plus three difficulty levels for each of PvP and PvE. The six
    /// level values combine a PVP or PVE prefix with Easy, Average or Hard.
    /// </summary>
    public static class Difficulty
    {
        public const string SQUAD_EMPTY = "SquadEmpty";
        public const string PVP_EASY = "PVPEasy";
        public const string PVP_AVERAGE = "PVPAverage";
        public const string PVP_HARD = "PVPHard";
        public const string PVE_EASY = "PVEEasy";
        public const string PVE_AVERAGE = "PVEAverage";
        public const string PVE_HARD = "PVEHard";
    }

    /// <summary>
    /// Keys for error popups, grouped into nested classes. CarrierDataErrorPopup,
    /// CarrierDataWarningPopup, NoConnection and ProbalyRedirectResponse all use the field names
    /// TITLE, TEXT and BUTTON, each with its own values.
    /// </summary>
    public static class ErrorMessages
    {
        public static class CarrierDataErrorPopup
        {
            /// <summary>
            /// All three values are the class's own prefix, CarrierDataError, followed by Title,
            /// Text or Button.
            /// </summary>
            public const string TITLE = "CarrierDataErrorTitle";
            public const string TEXT = "CarrierDataErrorText";
            public const string BUTTON = "CarrierDataErrorButton";
        }

        public static class CarrierDataWarningPopup
        {
            /// <summary>
            /// The field names match CarrierDataErrorPopup, but the values use Caption and Message
            /// where the error popup uses Title and Text. Only the BUTTON value follows the same
            /// suffix in both classes.
            /// </summary>
            public const string TITLE = "CarrierDataWarningCaption";
            public const string TEXT = "CarrierDataWarningMessage";
            public const string BUTTON = "CarrierDataWarningButton";
        }

        public static class NoConnection
        {
            /// <summary>
            /// These three values are NoConnection followed by Title, Text or Button.
            /// </summary>
            public const string TITLE = "NoConnectionTitle";
            public const string TEXT = "NoConnectionText";
            public const string BUTTON = "NoConnectionButton";
        }

        /// <summary>
        /// Groups three popups that each have a title, message and button, plus an email-client
        /// popup that has only a title and a message.
        /// </summary>
        public static class OperationFilureHandler
        {
            /// <summary>
            /// The field names say INTERNAL_SERVER_ERROR, while the values are the shorter Internal
            /// followed by Title, Text or Button.
            /// </summary>
            public const string INTERNAL_SERVER_ERROR_TITLE = "InternalTitle";
            public const string INTERNAL_SERVER_ERROR_MESSAGE = "InternalText";
            public const string INTERNAL_SERVER_ERROR_BUTTON = "InternalButton";

            /// <summary>
            /// The field names say NEW_CLIENT_AVAILABLE, while the values begin with UpdateGame.
            /// Only the values are ever looked up.
            /// </summary>
            public const string NEW_CLIENT_AVAILABLE_TITLE = "UpdateGameTitle";
            public const string NEW_CLIENT_AVAILABLE_MESSAGE = "UpdateGameText";
            public const string NEW_CLIENT_AVAILABLE_BUTTON = "UpdateGameButton";

            /// <summary>
            /// The field names say SERVER_UNAVAILABLE, while the values say ServiceUnavailable.
            /// </summary>
            public const string SERVER_UNAVAILABLE_TITLE = "ServiceUnavailableTitle";
            public const string SERVER_UNAVAILABLE_MESSAGE = "ServiceUnavailableText";
            public const string SERVER_UNAVAILABLE_BUTTON = "ServiceUnavailableButton";

            public const string EMAIL_CLIENT_NOT_SETUP_TITLE = "EmailClientNotSetUpTitle";
            /// <summary>
            /// The message value, "EmailClientNotSetUp", has no Message or Text suffix, while the
            /// title's value adds Title to the same stem.
            /// </summary>
            public const string EMAIL_CLIENT_NOT_SETUP_MESSAGE = "EmailClientNotSetUp";
        }

        public static class ProbalyRedirectResponse
        {
            /// <summary>
            /// All three values are ProbalyRedirect followed by Title, Text or Button, spelled
            /// exactly as in the class name.
            /// </summary>
            public const string TITLE = "ProbalyRedirectTitle";
            public const string TEXT = "ProbalyRedirectText";
            public const string BUTTON = "ProbalyRedirectButton";
        }
    }

    /// <summary>
    /// Keys for hints. Some values are numbered, Hint1 to Hint28, and the rest are descriptive. In
    /// every numbered field the number in the name equals the number in the value, except for four
    /// fields named by meaning: SOLDIER_HEALING_OR_TRAINING_FINISHED, EMPTY_BATTLE_SQUAD,
    /// BATTLE_SQUAD_IS_FULL and NO_OPPONENTS_FOUND.
    /// </summary>
    public static class Hints
    {
        /// <summary>
        /// This field is named for its meaning but its value is "Hint1". Renaming the field keeps
        /// the same entry, while changing the value points the field at a different entry.
        /// </summary>
        public const string SOLDIER_HEALING_OR_TRAINING_FINISHED = "Hint1";
        public const string EMPTY_BATTLE_SQUAD = "Hint2";
        public const string BATTLE_SQUAD_IS_FULL = "Hint3";
        public const string HINT_4 = "Hint4";
        public const string HINT_5 = "Hint5";
        public const string HINT_6 = "Hint6";
        public const string HINT_7 = "Hint7";
        /// <summary>
        /// Stored as "Hint8" despite its descriptive name, which puts it in the numbered sequence
        /// between HINT_7 and HINT_10.
        /// </summary>
        public const string NO_OPPONENTS_FOUND = "Hint8";
        public const string HINT_10 = "Hint10";
        public const string HINT_11 = "Hint11";
        public const string HINT_12 = "Hint12";
        public const string HINT_13 = "Hint13";
        public const string HINT_14 = "Hint14";
        public const string HINT_15 = "Hint15";
        public const string HINT_16 = "Hint16";
        public const string HINT_20 = "Hint20";
        public const string HINT_21 = "Hint21";
        public const string HINT_23 = "Hint23";
        public const string HINT_24 = "Hint24";
        public const string HINT_25 = "Hint25";
        public const string HINT_26 = "Hint26";
        public const string HINT_27 = "Hint27";
        public const string HINT_28 = "Hint28";
        /// <summary>
        /// These four values describe where a soldier is or where one was sent, and they are used
        /// as written, with no slot.
        /// </summary>
        public const string SOLDIER_IS_HEALING = "SoldierIsHealing";
        public const string SOLDIER_IS_TRAINING = "SoldierIsTraining";
        public const string SOLDIER_SENT_TO_LIVING = "SoldierSentToLiving";
        public const string SOLDIER_SENT_TO_SQUAD = "SoldierSentToSquad";
        /// <summary>
        /// The field name contains PAID, but the value is "LimitedChestProductUnavailable", without
        /// that word.
        /// </summary>
        public const string LIMITED_PAID_CHEST_PRODUCT_UNAVAILABLE = "LimitedChestProductUnavailable";

        public const string IMPROVEMENT_REQUIRED = "ImprovementRequiredHint";
        public const string VIP_SUBSCRIPTION_HINT = "VIPSubscriptionHint";
        public const string VIP_SUBSCRIPTION_REWARD = "VIPSubscriptionReward";
        public const string VIP_CAMPAIGN_MISSION_DONE = "VipCampaignMissionDone";
        public const string VIP_CAMPAIGN_UPCOMING_MISSION = "VipCampaignUpcomingMission";
        /// <summary>
        /// The four ad-reward hints follow one pattern, a resource name followed by ForAdHint:
        /// Gold, Cash, Stars or Experience.
        /// </summary>
        public const string AD_GOLD = "GoldForAdHint";
        public const string AD_CASH = "CashForAdHint";
        public const string AD_STARS = "StarsForAdHint";
        public const string AD_EXPERIENCE = "ExperienceForAdHint";
        public const string VIDEO_NOT_AVAILABLE = "RewardedVideoNotAvailable";
        public const string BATTLES_REQUIRED_HINT = "BattlesRequiredAdHint";
        public const string NO_PLACE_IN_SQUAD = "NoPlaceInSquadHint";
        public const string FRIEND_HELP_REWARD_COLLECTED = "FriendHelpRewardCollectedHint";
        public const string CANT_SELL_LAST_TROOPER = "CantSellLastTrooper";
        public const string CANT_SHOW_LADDER_DETAILS = "CantShowLadderDetails";
        public const string RANK_IS_SMALL_FOR_LADDER = "RankIsSmallForLadder";
        /// <summary>
        /// The two take-item failures share the TakeItemFail prefix. The IS_FULL field maps to a
        /// value ending in NotEnoughSpaceInArsenal rather than to a word for full.
        /// </summary>
        public const string TAKE_ITEM_FAIL_ARSENAL_LOCKED = "TakeItemFailArsenalLocked";
        public const string TAKE_ITEM_FAIL_ARSENAL_IS_FULL = "TakeItemFailNotEnoughSpaceInArsenal";
        /// <summary>
        /// Unlike its neighbours, this value uses underscores, "Lock_Standart_Hint", and must be
        /// kept in that exact form.
        /// </summary>
        public const string ROOM_LOCKED = "Lock_Standart_Hint";

        public const string MISS_HINT = "MissHint";

        /// <summary>
        /// Obsolete has no error flag here, so any use still compiles but produces warning CS0618
        /// carrying this message. The attribute can be written without System. because of the using
        /// directive at the top of the file.
        /// </summary>
        [Obsolete("Name of the constant is obsolete, rename or remove.")]
        public const string EXPERIENCE_HINT = "ExperienceHint";

        /// <summary>
        /// Three merge hints share the SkillsMerge prefix, followed by MaxLevel, LevelUp or
        /// StarsLeft.
        /// </summary>
        public const string SKILLS_MERGE_MAX_LEVEL = "SkillsMergeMaxLevel";
        public const string SKILLS_MERGE_LEVEL_UP = "SkillsMergeLevelUp";
        public const string SKILLS_MERGE_STARS_LEFT = "SkillsMergeStarsLeft";
        /// <summary>
        /// The field name says INVALID_CLASS_FOR_SKILL, while the value is
        /// "SkillCannotBeUsedByClass". The next field extends the same idea with a class-and-level
        /// variant.
        /// </summary>
        public const string INVALID_CLASS_FOR_SKILL = "SkillCannotBeUsedByClass";
        public const string SKILL_CAN_BE_USED_BY_CLASS_AND_LEVEL = "SkillCanBeUsedByClassAndLevel";

        /// <summary>
        /// Marked obsolete in the same way as EXPERIENCE_HINT, so using it triggers warning CS0618.
        /// The attribute's message is about the field name, and the value shown here is still the
        /// one every reference receives.
        /// </summary>
        [Obsolete("Name of the constant is obsolete, rename or remove.")]
        public const string NOT_ENOUGH_EXPERIENCE_FOR_SKILL = "SkillCannotBeUsedBySoldierWithSmallLavel";

        /// <summary>
        /// Two input-validation hints, one for a name and one for a password, each using its value
        /// as written.
        /// </summary>
        public const string WRONG_NAME_SPECIFIED = "WrongNameSpecified";
        public const string WRONG_PASSWORD_SPECIFIED = "WrongPasswordSpecified";
        public const string NEW_SOLDIER_CLASS_REWARD_BRIEFING = "NewSoldierClassRewardBriefing";
        /// <summary>
        /// The UNAVAILABLE and AVAILABLE fields differ in how their values end, Briefing versus
        /// Win, rather than in any word matching their names.
        /// </summary>
        public const string NEW_MISSION_TYPE_REWARD_UNAVAILABLE = "NewMissionTypeRewardBriefing";
        public const string NEW_MISSION_TYPE_REWARD_AVAILABLE = "NewMissionTypeRewardWin";
        public const string CLASSES_REQUIRED = "ClassesRequired";
        public const string CLASSES_FORBIDDEN = "ClassesForbidden";
        /// <summary>
        /// Three hints say a reset is blocked while training, healing or evolution is in progress.
        /// NO_TRAININGS_TO_RESET gives the separate message for having nothing to reset.
        /// </summary>
        public const string TRAINIG_IN_PROGRESS_CANNOT_RESET = "TrainigInProgressCannotReset";
        public const string HEALING_IN_PROGRESS_CANNOT_RESET = "HealingInProgressCannotReset";
        public const string EVOLUTION_IN_PROGRESS_CANNOT_RESET = "EvolutionInProgressCannotReset";
        public const string NO_TRAININGS_TO_RESET = "NoTrainingsToReset";

        /// <summary>
        /// One awaiting hint per mode: PvP, farm, boss and daily boss. DAILY_BOSS_DIFFICULTY_LOCKED
        /// sits with them but ends in Locked instead.
        /// </summary>
        public const string PVP_AWAITING_HINT = "PvpAwaitingHint";
        public const string FARM_AWAITING_HINT = "FarmAwaitingHint";
        public const string BOSS_AWAITING_HINT = "BossAwaitingHint";
        public const string DAILY_BOSS_AWAITING_HINT = "DailyBossAwaitingHint";
        public const string DAILY_BOSS_DIFFICULTY_LOCKED = "DailyBossDifficultyLocked";

        public const string PASS_NEXT_CAMPAIGN_MISSION_HINT = "PassNextCampaignMissionHint";
        /// <summary>
        /// Hints.PVP_REROLL_DISABLED ("PvPRerollDisabledHint") and MilitaryBase.PVP_REROLL_DISABLED
        /// ("PvpRerollDisabledLabel") have the same field name but different values, and the
        /// enclosing class decides which one a reference gets.
        /// </summary>
        public const string PVP_REROLL_DISABLED = "PvPRerollDisabledHint";

        public const string REVENGE_HINT = "RevengeHint";
        public const string VIP_SUBSCRIPTION_FOR_AD = "VipForAdHint";
        public const string CAMPAIGN_DIFFICULTY_REWARD_LOCKED = "CampaignDifficultyRewardLocked";

        /// <summary>
        /// The pair covers reaching the top level and needing a level up, and each value is used as
        /// written.
        /// </summary>
        public const string MAX_LEVEL_REACHED = "MaxLevelReached";
        public const string LEVEL_UP_REQUIRED = "LevelUpRequired";
    }

    /// <summary>
    /// Keys for the ladder screen: status texts, reward and battle-count labels, a hall-of-fame key
    /// and two description templates.
    /// </summary>
    public static class Ladder
    {
        /// <summary>
        /// "Expired" is a short, generic value. Any other constant given the same string would
        /// share its entry, so a new key needs a distinct value.
        /// </summary>
        public const string EXPIRED = "Expired";
        public const string AWAITING_RESULTS = "WaitingResults";
        /// <summary>
        /// The field name says REPARING, while the value is "HallOfFameUnderConstruction".
        /// </summary>
        public const string HALL_OF_FAME_REPARING = "HallOfFameUnderConstruction";

        public const string REWARD_TITLE = "RewardsTitle";
        public const string BATTLES_COUNT_PATTERN = "BattlesNumber";
        public const string LADDER_DESCRIPTION = "LadderDescription";
        /// <summary>
        /// This value is a key, not an address, and it keeps the underscore and lowercase form
        /// shown.
        /// </summary>
        public const string LADDER_HALL_OF_FAME_URL = "Ladder_hof_url";
        public const string LADDER_LEADERBOARD_RANKING = "LadderPlace";
        /// <summary>
        /// The argument goes first and the suffix follows: formatting with "L1" gives
        /// "L1_descr_short". LADDER_LONG_DESCRIPTION_TEMPLATE takes the same argument and gives
        /// "L1_descr_long", so one identifier yields both descriptions.
        /// </summary>
        public const string LADDER_SHORT_DESCRIPTION_TEMPLATE = "{0}_descr_short";
        public const string LADDER_LONG_DESCRIPTION_TEMPLATE = "{0}_descr_long";
    }

    /// <summary>
    /// Keys for the loading screen: an uppercase loading word and two tip templates.
    /// </summary>
    public static class LoadingScreen
    {
        /// <summary>
        /// The value is the uppercase word "LOADING", not a camel-case key like most other values
        /// in this file.
        /// </summary>
        public const string LOADING_TEXT = "LOADING";
        /// <summary>
        /// The two tip templates differ: formatting TIP_TEMPLATE with some text gives "Tip: "
        /// followed by that text, while formatting TIP with 4 gives "Tip4". The first produces
        /// readable text; the second produces another key.
        /// </summary>
        public const string TIP_TEMPLATE = "Tip: {0}";
        public const string TIP = "Tip{0}";
    }

    /// <summary>
    /// Keys for the military base screens. Several values here are spaced uppercase phrases such as
    /// "YOU WON" or "MY RANK" rather than camel-case keys, and they are matched exactly as written,
    /// spaces included.
    /// </summary>
    public static class MilitaryBase
    {
        public const string REPORTS_EMPTY_DEFENSE_LIST_TEXT = "EmptyDefenseListText";
        public const string REPORTS_EMPTY_ATTACK_LIST_TEXT = "EmptyAttackListText";
        /// <summary>
        /// The four leaderboard tab values are uppercase words; LEADERBOARD_MY_RANK_TAB_NAME
        /// contains a space.
        /// </summary>
        public const string LEADERBOARD_FRIENDS_TAB_NAME = "FRIENDS";
        public const string LEADERBOARD_GLOBAL_TAB_NAME = "GLOBAL";
        public const string LEADERBOARD_MY_RANK_TAB_NAME = "MY RANK";
        public const string LEADERBOARD_LOCAL_TAB_NAME = "LOCAL";
        /// <summary>
        /// The three battle-report results are the phrases "YOU WON", "YOU LOST" and "DRAW".
        /// </summary>
        public const string BATTLE_REPORT_WIN = "YOU WON";
        public const string BATTLE_REPORT_LOSE = "YOU LOST";
        public const string BATTLE_REPORT_DRAW = "DRAW";
        public const string POPUP_END_LADDER_RESULT_TEXT = "PopupEndLadderResultText";
        public const string ARSENAL_ROW_LABEL = "ArsenalRowLabel";
        public const string ARSENAL_SLOT_LOCKED = "ArsenalSlotLocked";
        /// <summary>
        /// The field is called SOLDIER_FILE_TAB, but its value is "SETTINGS".
        /// </summary>
        public const string SOLDIER_FILE_TAB = "SETTINGS";
        public const string RETIRE_SOLDIER_BUTTON = "RetireSoldierButton";
        public const string RESET_TRAINING_POPUP_TITLE = "ResetTrainingPopupTitle";
        public const string RESET_TRAINING_POPUP_TEXT = "ResetTrainingPopupText";
        public const string FIRST_RESET_TRAINING_POPUP_TEXT = "FirstResetTrainingPopupText";
        /// <summary>
        /// The two reroll states use different kinds of string: the disabled state is a camel-case
        /// key, "PvpRerollDisabledLabel", while the enabled state is the phrase "REROLL OPPONENT".
        /// </summary>
        public const string PVP_REROLL_DISABLED = "PvpRerollDisabledLabel";
        public const string PVP_REROLL_ENABLED = "REROLL OPPONENT";
        public const string NEW_ROOKIES_ARRIVE_IN = "NewRecruitsArriveIn";
        /// <summary>
        /// The four chest-card titles share the ChestCard prefix and the Title suffix, with Gold,
        /// SkillPoints, Cash or Experience between them.
        /// </summary>
        public const string CHEST_CARD_GOLD_TITLE = "ChestCardGoldTitle";
        public const string CHEST_CARD_SKILL_POINTS_TITLE = "ChestCardSkillPointsTitle";
        public const string CHEST_CARD_CASH_TITLE = "ChestCardCashTitle";
        public const string CHEST_CARD_EXPERIENCE_TITLE = "ChestCardExperienceTitle";
        public const string EVOLUTION_TITLE = "EvolutionTitle";
        /// <summary>
        /// The field is named EVOLUTION_DESCRIPTION, but its value is
        /// "TrooperRankUpProcessMessage".
        /// </summary>
        public const string EVOLUTION_DESCRIPTION = "TrooperRankUpProcessMessage";
        /// <summary>
        /// Formatting with "05:00" gives "Evolving (05:00)". The parentheses are literal
        /// characters; only braces would need doubling in a composite format.
        /// </summary>
        public const string EVOLUTION_TIMER_COUNTDOWN_FORMAT = "Evolving ({0})";
        /// <summary>
        /// Both field names end in FORMAT, but neither value has a slot, so each is used as
        /// written.
        /// </summary>
        public const string SKILL_LEVEL_UP_PROCESS_FORMAT = "SkillLevelUpProcess";
        public const string TROOPER_RANK_UP_PROCESS_FORMAT = "TrooperRankUpProcess";
    }

    /// <summary>
    /// Keys for notifications. Three kinds each come in five variants numbered 1 to 5 in the field
    /// names, plus single keys for other events.
    /// </summary>
    public static class Notifications
    {
        /// <summary>
        /// The first variant's value has no digit, while variants 2 to 5 end in their number.
        /// Appending "1" to the stem therefore gives "ReturnToGameNotification1", which no field
        /// here holds; code that builds these values from an index has to treat 1 differently.
        /// </summary>
        public const string RETURN_TO_GAME_1 = "ReturnToGameNotification";
        public const string RETURN_TO_GAME_2 = "ReturnToGameNotification2";
        public const string RETURN_TO_GAME_3 = "ReturnToGameNotification3";
        public const string RETURN_TO_GAME_4 = "ReturnToGameNotification4";
        public const string RETURN_TO_GAME_5 = "ReturnToGameNotification5";

        /// <summary>
        /// Same numbering rule as the RETURN_TO_GAME variants: the _1 value is
        /// "LadderIsAboutToFinish", with no digit, while _2 to _5 end in 2 to 5.
        /// </summary>
        public const string LADDER_IS_ABOUT_TO_FINISH_1 = "LadderIsAboutToFinish";
        public const string LADDER_IS_ABOUT_TO_FINISH_2 = "LadderIsAboutToFinish2";
        public const string LADDER_IS_ABOUT_TO_FINISH_3 = "LadderIsAboutToFinish3";
        public const string LADDER_IS_ABOUT_TO_FINISH_4 = "LadderIsAboutToFinish4";
        public const string LADDER_IS_ABOUT_TO_FINISH_5 = "LadderIsAboutToFinish5";

        /// <summary>
        /// Same numbering rule again: ONE_DAY_BEFORE_LADDER_ENDS_1 maps to
        /// "OneDayBeforeLadderEnds", and only the later variants carry a digit.
        /// </summary>
        public const string ONE_DAY_BEFORE_LADDER_ENDS_1 = "OneDayBeforeLadderEnds";
        public const string ONE_DAY_BEFORE_LADDER_ENDS_2 = "OneDayBeforeLadderEnds2";
        public const string ONE_DAY_BEFORE_LADDER_ENDS_3 = "OneDayBeforeLadderEnds3";
        public const string ONE_DAY_BEFORE_LADDER_ENDS_4 = "OneDayBeforeLadderEnds4";
        public const string ONE_DAY_BEFORE_LADDER_ENDS_5 = "OneDayBeforeLadderEnds5";

        public const string NEW_STAGE_AVAILABLE_NOTIFICATION = "NewStageAvailableNotification";
        public const string ALL_SOLDIERS_HEALED_NOTIFICATION = "AllSoldiersAreHealed";
        public const string ALL_SOLDIERS_TRAINED_NOTIFICATION = "AllSoldiersAreTrained";
        /// <summary>
        /// Both names end in PATTERN, but neither value has a slot.
        /// </summary>
        public const string CHEST_BECOME_FREE_PATTERN = "ChestBecomeFree";
        public const string STAR_CHESTS_PACK_BECOME_AVAILABLE_PATTERN = "StarChestsPackBecomeAvailable";
        public const string SUPPLY_PACK_DAILY_REWARD_NOTIFICATION = "SupplyPackDailyRewardNotification";

        /// <summary>
        /// These three single notification keys are used as written, with no slot.
        /// </summary>
        public const string NEW_GIRLS_CHARACTERS_NOTIFICATION = "NewGirlsCharacters";
        public const string FREE_ELITE_FORCES_NOTIFICATION = "FreeEliteForces";
        public const string SERVER_UP_VIP_REWARD = "ServerUpVIPReward";
    }

    /// <summary>
    /// Keys for the opponent selection screen: an enemy-count label, boss status labels, and
    /// templates for campaign and daily-boss difficulty names.
    /// </summary>
    public static class OpponentSelectionScreen
    {
        public const string ENEMIES_COUNT_PATTERN = "EnemiesCount";
        public const string VIP_MISSION_NOT_AVAILABLE = "VipMissionNotAvailableMessage";
        public const string BOSS_IS_COMMING = "BossIsCommingLabel";
        public const string BOSS_IS_CLOSE = "BossIsCloseLabel";
        /// <summary>
        /// The 1 in the value is fixed text; only the slot varies. Formatting with 2 gives
        /// "Campaign1_Difficulty2".
        /// </summary>
        public const string CAMPAIGN_STAGE_NAME = "Campaign1_Difficulty{0}";
        /// <summary>
        /// Formatting with 3 gives "DailyBoss_Difficulty3". The underscore before Difficulty is
        /// part of the fixed text.
        /// </summary>
        public const string DAILY_BOSS_DIFFICULTY_NAME = "DailyBoss_Difficulty{0}";
        public const string DAILY_BOSS_ALL_BOSSES = "DailyBossAllBossesIcon";
        /// <summary>
        /// The AVAILABLE_IN and ENDS_IN values have no slot, so any time shown with them has to
        /// come from elsewhere, for example a Time template.
        /// </summary>
        public const string DAILY_BOSS_AVAILABLE_IN = "DailyBossAvailableIn";
        public const string DAILY_BOSS_ENDS_IN = "DailyBossEndsIn";
    }

    /// <summary>
    /// Keys for popups, split into nested classes by kind of popup. Advertisement and Confirm are
    /// the largest of these classes.
    /// </summary>
    public static class Popups
    {
        /// <summary>
        /// Offer-pack keys, laid out pack by pack. Each pack has benefit NAME and DESCRIPTION pairs
        /// and, in most cases, an ADVERTISEMENT_TITLE and ADVERTISEMENT_SUMMARY pair.
        /// OFFER_PACK_TITLE and OFFER_PACK_SUMMARY at the end of the class rebuild that title and
        /// summary form from a prefix.
        /// </summary>
        public static class Advertisement
        {
            public const string ADVERTISEMENT_ACCEPT_BUTTON = "AdvertisementAcceptButton";
            public const string INFO_ACCEPT_BUTTON = "InfoAcceptButton";

            /// <summary>
            /// Fits the OFFER_PACK_TITLE template: formatting that template with "CoinsMultiplier"
            /// gives exactly this value.
            /// </summary>
            public const string COINS_MULTIPLIER_ADVERTISEMENT_TITLE = "CoinsMultiplierAdvertisementTitle";
            public const string COINS_MULTIPLIER_ADVERTISEMENT_SUMMARY = "CoinsMultiplierAdvertisementSummary";

            /// <summary>
            /// Each multiplier benefit has a NAME, a DESCRIPTION and a _SPECIAL description
            /// variant.
            /// </summary>
            public const string MULTIPLIER_MISSION_REWARD_BENEFIT_NAME = "MultiplierMissionRewardBenefitName";
            public const string MULTIPLIER_MISSION_REWARD_BENEFIT_DESCRIPTION = "MultiplierMissionRewardBenefitDescription";
            public const string MULTIPLIER_MISSION_REWARD_BENEFIT_DESCRIPTION_SPECIAL = "MultiplierMissionRewardBenefitDescriptionSpecial";
            public const string MULTIPLIER_BASE_DEFENSE_BENEFIT_NAME = "MultiplierBaseDefenseBenefitName";
            public const string MULTIPLIER_BASE_DEFENSE_BENEFIT_DESCRIPTION = "MultiplierBaseDefenseBenefitDescription";
            public const string MULTIPLIER_BASE_DEFENSE_BENEFIT_DESCRIPTION_SPECIAL = "MultiplierBaseDefenseBenefitDescriptionSpecial";
            /// <summary>
            /// The combined social-and-ads benefit has a single NAME and DESCRIPTION but two
            /// separate SPECIAL keys, one for social connection and one for ads.
            /// </summary>
            public const string MULTIPLIER_SOCIAL_CONNECTION_AND_ADS_BENEFIT_NAME = "MultiplierSocialConnectionAndAdsBenefitName";
            public const string MULTIPLIER_SOCIAL_CONNECTION_AND_ADS_BENEFIT_DESCRIPTION = "MultiplierSocialConnectionAndAdsBenefitDescription";
            public const string MULTIPLIER_SOCIAL_CONNECTION_BENEFIT_SPECIAL = "MultiplierSocialConnectionBenefitSpecial";
            public const string MULTIPLIER_ADS_BENEFIT_SPECIAL = "MultiplierAdsBenefitSpecial";

            public const string MULTIPLIER_GOLD_PURCHASE_BENEFIT_NAME = "MultiplierGoldPurchaseBenefitName";
            public const string MULTIPLIER_GOLD_PURCHASE_BENEFIT_DESCRIPTION = "MultiplierGoldPurchaseBenefitDescription";
            public const string MULTIPLIER_GOLD_PURCHASE_BENEFIT_DESCRIPTION_SPECIAL = "MultiplierGoldPurchaseBenefitDescriptionSpecial";

            public const string STARTER_PACK_CASH_BENEFIT_NAME = "StarterPackCashBenefitName";
            public const string STARTER_PACK_CASH_BENEFIT_DESCRIPTION = "StarterPackCashBenefitDescription";
            public const string STARTER_PACK_GOLD_BENEFIT_NAME = "StarterPackGoldBenefitName";
            public const string STARTER_PACK_GOLD_BENEFIT_DESCRIPTION = "StarterPackGoldBenefitDescription";
            public const string STARTER_PACK_STARS_BENEFIT_NAME = "StarterPackStarsBenefitName";
            public const string STARTER_PACK_STARS_BENEFIT_DESCRIPTION = "StarterPackStarsBenefitDescription";
            public const string STARTER_PACK_SKILLS_BENEFIT_NAME = "StarterPackSkillsBenefitName";
            public const string STARTER_PACK_SKILLS_BENEFIT_DESCRIPTION = "StarterPackSkillsBenefitDescription";
            public const string STARTER_PACK_ADVERTISEMENT_TITLE = "StarterPackAdvertisementTitle";
            public const string STARTER_PACK_ADVERTISEMENT_SUMMARY = "StarterPackAdvertisementSummary";

            public const string STARS_PACK_CASH_BENEFIT_NAME = "StarsPackCashBenefitName";
            public const string STARS_PACK_CASH_BENEFIT_DESCRIPTION = "StarsPackCashBenefitDescription";
            public const string STARS_PACK_STARS_BENEFIT_NAME = "StarsPackStarsBenefitName";
            public const string STARS_PACK_STARS_BENEFIT_DESCRIPTION = "StarsPackStarsBenefitDescription";
            public const string STARS_PACK_ORDINARY_SKILLS_BENEFIT_NAME = "StarsPackOrdinarySkillsBenefitName";
            public const string STARS_PACK_ORDINARY_SKILLS_BENEFIT_DESCRIPTION = "StarsPackOrdinarySkillsBenefitDescription";
            public const string STARS_PACK_LEGENDARY_SKILLS_BENEFIT_NAME = "StarsPackLegendarySkillsBenefitName";
            public const string STARS_PACK_LEGENDARY_SKILLS_BENEFIT_DESCRIPTION = "StarsPackLegendarySkillsBenefitDescription";
            public const string STARS_PACK_ADVERTISEMENT_TITLE = "StarsPackAdvertisementTitle";
            public const string STARS_PACK_ADVERTISEMENT_SUMMARY = "StarsPackAdvertisementSummary";

            public const string GOLD_PACK_VIP_BENEFIT_NAME = "GoldPackVipBenefitName";
            public const string GOLD_PACK_VIP_BENEFIT_DESCRIPTION = "GoldPackVipBenefitDescription";
            public const string GOLD_PACK_GOLD_BENEFIT_NAME = "GoldPackGoldBenefitName";
            /// <summary>
            /// C# names are case-sensitive, so this field must be referenced with the mixed case
            /// Gold_PACK_Gold_BENEFIT_DESCRIPTION exactly as declared, unlike the all-caps fields
            /// around it.
            /// </summary>
            public const string Gold_PACK_Gold_BENEFIT_DESCRIPTION = "GoldPackGoldBenefitDescription";
            public const string GOLD_PACK_LEGENDARY_SKILLS_BENEFIT_NAME = "GoldPackLegendarySkillsBenefitName";
            public const string GOLD_PACK_LEGENDARY_SKILLS_BENEFIT_DESCRIPTION = "GoldPackLegendarySkillsBenefitDescription";
            public const string GOLD_PACK_EPIC_SKILLS_BENEFIT_NAME = "GoldPackEpicSkillsBenefitName";
            public const string GOLD_PACK_EPIC_SKILLS_BENEFIT_DESCRIPTION = "GoldPackEpicSkillsBenefitDescription";
            /// <summary>
            /// Formatting OFFER_PACK_TITLE with "GoldPack" gives "GoldPackAdvertisementTitle", the
            /// same string as this constant, so both paths reach one entry.
            /// </summary>
            public const string GOLD_PACK_ADVERTISEMENT_TITLE = "GoldPackAdvertisementTitle";
            public const string GOLD_PACK_ADVERTISEMENT_SUMMARY = "GoldPackAdvertisementSummary";

            public const string OFFICER_PACK_CASH_BENEFIT_NAME = "OfficerPackCashBenefitName";
            public const string OFFICER_PACK_CASH_BENEFIT_DESCRIPTION = "OfficerPackCashBenefitDescription";
            public const string OFFICER_PACK_GOLD_BENEFIT_NAME = "OfficerPackGoldBenefitName";
            public const string OFFICER_PACK_GOLD_BENEFIT_DESCRIPTION = "OfficerPackGoldBenefitDescription";
            public const string OFFICER_PACK_STARS_BENEFIT_NAME = "OfficerPackStarsBenefitName";
            public const string OFFICER_PACK_STARS_BENEFIT_DESCRIPTION = "OfficerPackStarsBenefitDescription";
            public const string OFFICER_PACK_SKILLS_BENEFIT_NAME = "OfficerPackSkillsBenefitName";
            public const string OFFICER_PACK_SKILLS_BENEFIT_DESCRIPTION = "OfficerPackSkillsBenefitDescription";
            public const string OFFICER_PACK_RARE_SKILLS_BENEFIT_NAME = "OfficerPackRareSkillsBenefitName";
            public const string OFFICER_PACK_RARE_SKILLS_BENEFIT_DESCRIPTION = "OfficerPackRareSkillsBenefitDescription";
            public const string OFFICER_PACK_LEGENDARY_SKILLS_BENEFIT_NAME = "OfficerPackLegendarySkillsBenefitName";
            public const string OFFICER_PACK_LEGENDARY_SKILLS_BENEFIT_DESCRIPTION = "OfficerPackLegendarySkillsBenefitDescription";
            public const string OFFICER_PACK_EPIC_SKILLS_BENEFIT_NAME = "OfficerPackEpicSkillsBenefitName";
            public const string OFFICER_PACK_EPIC_SKILLS_BENEFIT_DESCRIPTION = "OfficerPackEpicSkillsBenefitDescription";
            public const string OFFICER_PACK_ADVERTISEMENT_TITLE = "OfficerPackAdvertisementTitle";
            public const string OFFICER_PACK_ADVERTISEMENT_SUMMARY = "OfficerPackAdvertisementSummary";

            /// <summary>
            /// The field names use XMAS, while the values use Christmas. Formatting
            /// OFFER_PACK_TITLE with "ChristmasPack" matches XMAS_PACK_ADVERTISEMENT_TITLE, but
            /// formatting it with "XmasPack" does not.
            /// </summary>
            public const string XMAS_PACK_ADVERTISEMENT_TITLE = "ChristmasPackAdvertisementTitle";
            public const string XMAS_PACK_ADVERTISEMENT_SUMMARY = "ChristmasPackAdvertisementSummary";
            public const string XMAS_PACK_GOLD_BENEFIT_NAME = "ChristmasPackGoldBenefitName";
            public const string XMAS_PACK_GOLD_BENEFIT_DESCRIPTION = "ChristmasPackGoldBenefitDescription";
            public const string XMAS_PACK_RARE_SKILLS_BENEFIT_NAME = "ChristmasPackRareSkillsBenefitName";
            public const string XMAS_PACK_RARE_SKILLS_BENEFIT_DESCRIPTION = "ChristmasPackRareSkillsBenefitDescription";
            public const string XMAS_PACK_LEGENDARY_SKILLS_BENEFIT_NAME = "ChristmasPackLegendarySkillsBenefitName";
            public const string XMAS_PACK_LEGENDARY_SKILLS_BENEFIT_DESCRIPTION = "ChristmasPackLegendarySkillsBenefitDescription";
            public const string XMAS_PACK_VIP_BENEFIT_NAME = "ChristmasPackVipBenefitName";
            public const string XMAS_PACK_VIP_BENEFIT_DESCRIPTION = "ChristmasPackVipBenefitDescription";

            /// <summary>
            /// The spring pack has only a title and a summary here, with no benefit pairs.
            /// </summary>
            public const string SPRING_PACK_ADVERTISEMENT_TITLE = "SpringPackAdvertisementTitle";
            public const string SPRING_PACK_ADVERTISEMENT_SUMMARY = "SpringPackAdvertisementSummary";

            public const string EPIC_PACK_VIP_BENEFIT_NAME = "EpicPackVipBenefitName";
            public const string EPIC_PACK_VIP_BENEFIT_DESCRIPTION = "EpicPackVipBenefitDescription";
            public const string EPIC_PACK_GOLD_BENEFIT_NAME = "EpicPackGoldBenefitName";
            public const string EPIC_PACK_GOLD_BENEFIT_DESCRIPTION = "EpicPackGoldBenefitDescription";
            public const string EPIC_PACK_EPIC_SKILLS_BENEFIT_NAME = "EpicPackEpicSkillsBenefitName";
            public const string EPIC_PACK_EPIC_SKILLS_BENEFIT_DESCRIPTION = "EpicPackEpicSkillsBenefitDescription";
            public const string EPIC_PACK_LEGENDARY_SKILLS_BENEFIT_NAME = "EpicPackLegendarySkillsBenefitName";
            public const string EPIC_PACK_LEGENDARY_SKILLS_BENEFIT_DESCRIPTION = "EpicPackLegendarySkillsBenefitDescription";
            public const string EPIC_PACK_ADVERTISEMENT_TITLE = "EpicPackAdvertisementTitle";
            public const string EPIC_PACK_ADVERTISEMENT_SUMMARY = "EpicPackAdvertisementSummary";

            public const string LEGENDARY_PACK_VIP_BENEFIT_NAME = "LegendaryPackVipBenefitName";
            public const string LEGENDARY_PACK_VIP_BENEFIT_DESCRIPTION = "LegendaryPackVipBenefitDescription";
            public const string LEGENDARY_PACK_GOLD_BENEFIT_NAME = "LegendaryPackGoldBenefitName";
            public const string LEGENDARY_PACK_GOLD_BENEFIT_DESCRIPTION = "LegendaryPackGoldBenefitDescription";
            public const string LEGENDARY_PACK_LEGENDARY_SKILLS_BENEFIT_NAME = "LegendaryPackLegendarySkillsBenefitName";
            public const string LEGENDARY_PACK_LEGENDARY_SKILLS_BENEFIT_DESCRIPTION = "LegendaryPackLegendarySkillsBenefitDescription";
            public const string LEGENDARY_PACK_RARE_SKILLS_BENEFIT_NAME = "LegendaryPackRareSkillsBenefitName";
            public const string LEGENDARY_PACK_RARE_SKILLS_BENEFIT_DESCRIPTION = "LegendaryPackRareSkillsBenefitDescription";
            public const string LEGENDARY_PACK_ADVERTISEMENT_TITLE = "LegendaryPackAdvertisementTitle";
            public const string LEGENDARY_PACK_ADVERTISEMENT_SUMMARY = "LegendaryPackAdvertisementSummary";

            /// <summary>
            /// The field names say AUSTRIAN, while the values begin with AustriaSupplyPack.
            /// OFFER_PACK_TITLE needs "AustriaSupplyPack" to produce this title.
            /// </summary>
            public const string AUSTRIAN_SUPPLY_PACK_ADVERTISEMENT_TITLE = "AustriaSupplyPackAdvertisementTitle";
            public const string AUSTRIAN_SUPPLY_PACK_ADVERTISEMENT_SUMMARY = "AustriaSupplyPackAdvertisementSummary";
            /// <summary>
            /// The field name says SKILLS, while the value names EpicSkills.
            /// </summary>
            public const string AUSTRIAN_SUPPLY_PACK_SKILLS_BENEFIT_NAME = "AustriaSupplyPackEpicSkillsBenefitName";
            public const string AUSTRIAN_SUPPLY_PACK_SKILLS_BENEFIT_DESCRIPTION = "AustriaSupplyPackEpicSkillsBenefitDescription";
            public const string AUSTRIAN_SUPPLY_PACK_CASH_BENEFIT_NAME = "AustriaSupplyPackCashBenefitName";
            public const string AUSTRIAN_SUPPLY_PACK_CASH_BENEFIT_DESCRIPTION = "AustriaSupplyPackCashBenefitDescription";
            public const string AUSTRIAN_SUPPLY_PACK_GOLD_BENEFIT_NAME = "AustriaSupplyPackGoldBenefitName";
            public const string AUSTRIAN_SUPPLY_PACK_GOLD_BENEFIT_DESCRIPTION = "AustriaSupplyPackGoldBenefitDescription";

            /// <summary>
            /// These four benefit pairs are named after their resource mix, from GoldCashStarsXP
            /// down to XP alone, each with a NAME and a DESCRIPTION.
            /// </summary>
            public const string GOLD_CASH_STARS_XP_BENEFIT_NAME = "GoldCashStarsXPBenefitName";
            public const string GOLD_CASH_STARS_XP_BENEFIT_DESCRIPTION = "GoldCashStarsXPBenefitDescription";
            public const string STARS_CASH_XP_BENEFIT_NAME = "StarsCashXPBenefitName";
            public const string STARS_CASH_XP_BENEFIT_DESCRIPTION = "StarsCashXPBenefitDescription";
            public const string CASH_XP_BENEFIT_NAME = "CashXPBenefitName";
            public const string CASH_XP_BENEFIT_DESCRIPTION = "CashXPBenefitDescription";
            public const string XP_BENEFIT_NAME = "XPBenefitName";
            public const string XP_BENEFIT_DESCRIPTION = "XPBenefitDescription";

            public const string SUPPLY_PACK_TIMER_TEXT = "SupplyPackTimerText";

            /// <summary>
            /// The argument becomes the prefix: formatting with "StarsPack" gives
            /// "StarsPackAdvertisementTitle", and formatting OFFER_PACK_SUMMARY with the same
            /// argument gives "StarsPackAdvertisementSummary".
            /// </summary>
            public const string OFFER_PACK_TITLE = "{0}AdvertisementTitle";
            public const string OFFER_PACK_SUMMARY = "{0}AdvertisementSummary";
        }

        /// <summary>
        /// Keys for confirmation and message popups, mostly in title and message pairs, plus shared
        /// buttons such as YES_BUTTON and NO_BUTTON.
        /// </summary>
        public static class Confirm
        {
            public const string DEFAULT_CONFIRM_BUTTON = "DefaultConfirmButton";
            public const string DEFAULT_SELL_BUTTON = "DefaultSellButton";
            /// <summary>
            /// BUY_CASH_MESSAGE and BUY_STARS_MESSAGE further down reuse this value with Cash or
            /// Stars appended.
            /// </summary>
            public const string DEFAULT_BUY_MESSAGE = "DefaultBuyMessage";
            public const string BUY_STARS_TITLE = "BuyStarsTitle";
            public const string BUY_SOLDIER_EXPERIENCE_TITLE = "BuySoldierExperienceTitle";

            public const string DEFAULT_ENTER_SHOP_BUTTON = "DefaultEnterShopButton";
            public const string REFILL_CASH_MESSAGE = "RefillCashMessage";
            /// <summary>
            /// The field name says STARS, while the value is "RefillSkillPointsMessage".
            /// </summary>
            public const string REFILL_STARS_MESSAGE = "RefillSkillPointsMessage";
            public const string REFILL_SOLDIER_EXPERIENCE_MESSAGE = "RefillSoldierExperienceMessage";
            public const string REFILL_CASH_FOR_ROOM_IMPROVEMENT_MESSAGE = "RefillCashForRoomImprovementMessage";

            public const string WARNING_TITLE = "WarningTitle";

            public const string RETIRE_SOLDIER_DESCRIPTION = "RetireSoldierDescription";
            public const string NO_CASH_TITLE = "NoCashTitle";
            public const string NO_CASH_MESSAGE = "NoCashMessage";

            public const string BUY_CHEST_TITLE = "ChestBuyTitle";

            /// <summary>
            /// Two subscription flows, buy and extend. The buy flow has an extra ad message, held
            /// by BUT_SUBSCRIPTION_AD_MESSAGE as "SubscriptionAdBuyText".
            /// </summary>
            public const string BUY_SUBSCRIPTION_TITLE = "SubscriptionBuyTitle";
            public const string BUY_SUBSCRIPTION_MESSAGE = "SubscriptionBuyText";
            public const string BUT_SUBSCRIPTION_AD_MESSAGE = "SubscriptionAdBuyText";
            public const string EXTEND_SUBSCRIPTION_TITLE = "SubscriptionExtendTitle";
            public const string EXTEND_SUBSCRIPTION_MESSAGE = "SubscriptionExtendText";

            public const string NO_STARS_TITLE = "NoStarsTitle";
            public const string NO_STARS_MESSAGE = "NoStarsMessage";

            public const string NO_COINS_TITLE = "NoCoinsTitle";
            public const string NO_COINS_MESSAGE = "NoCoinsMessage";

            public const string NO_SOLDIER_EXPERIENCE_TITLE = "NoExperienceTitle";
            public const string NO_SOLDIER_EXPERIENCE_MESSAGE = "NoExperienceMessage";

            /// <summary>
            /// The title's value says Stat ("SellStatTitle"), while the message's value says Skill
            /// ("SellSkillMessage").
            /// </summary>
            public const string SELL_SKILL_TITLE = "SellStatTitle";
            public const string SELL_SKILL_MESSAGE = "SellSkillMessage";

            public const string APP_QUIT_TITLE = "ApplicationQuitTitle";
            public const string APP_QUIT_MESSAGE = "ApplicationQuitMessage";

            public const string CUTSCENE_REPLAY_TITLE = "CutsceneReplayTitle";
            public const string CUTSCENE_REPLAY_MESSAGE = "CutsceneReplayMessage";

            /// <summary>
            /// The message values extend DEFAULT_BUY_MESSAGE with a suffix: "DefaultBuyMessageCash"
            /// and "DefaultBuyMessageStars".
            /// </summary>
            public const string BUY_CASH_TITLE = "BuyCashTitle";
            public const string BUY_CASH_MESSAGE = "DefaultBuyMessageCash";
            public const string BUY_STARS_MESSAGE = "DefaultBuyMessageStars";

            public const string CANNOT_ATTACK_TITLE = "CanNotAttackTitle";
            public const string CANNOT_ATTACK_MESSAGE = "CanNotAttackMessage";

            public const string LEVEL_INFO_TITLE = "12Title";
            public const string LEVEL_INFO_MESSAGE = "12Message";

            public const string BUY_RECRUIT_TITLE = "BuyRecruitTitle";
            public const string BUY_RECRUIT_MESSAGE = "BuyRecruitMessage";

            public const string REQUEST_NEW_ROOKIES_TITLE = "RequestNewRookiesTitle";
            public const string REQUEST_NEW_ROOKIES_MESSAGE = "RequestNewRookiesMessage";

            public const string REFILL_CONSUMABLE_TITLE = "RefillConsumableTitle";
            public const string REFILL_CONSUMABLE_MESSAGE = "RefillConsumableMessage";

            public const string LEAVE_BATTLE_TITLE = "LeaveBattleTitle";
            public const string LEAVE_BATTLE_MESSAGE = "LeaveBattleMessage";

            public const string BUY_ARSENAL_EXTRA_SLOTS_TITLE = "ArsenalExtraSlotsBuyTitle";
            public const string BUY_ARSENAL_EXTRA_SLOTS_MESSAGE = "ArsenalExtraSlotsBuyText";

            public const string YES_BUTTON = "YesButton";
            public const string NO_BUTTON = "NoButton";

            /// <summary>
            /// None of the three values contains the word Relink; they are "ConfirmationKey",
            /// "ConfirmationText" and "ConfirmationButtonText".
            /// </summary>
            public const string RELINK_CONFIRMATION_KEY = "ConfirmationKey";
            public const string RELINK_CONFIRMATION_TEXT = "ConfirmationText";
            public const string RELINK_CONFIRMATION_BUTTON_TEXT = "ConfirmationButtonText";

            /// <summary>
            /// Unlike the relink trio, the reset confirmation has four keys, including a title, and
            /// every value carries the Reset prefix.
            /// </summary>
            public const string RESET_CONFIRMATION_TITLE = "ResetConfirmationTitle";
            public const string RESET_CONFIRMATION_KEY = "ResetConfirmationKey";
            public const string RESET_CONFIRMATION_TEXT = "ResetConfirmationText";
            public const string RESET_CONFIRMATION_BUTTON_TEXT = "ResetConfirmationButtonText";

            public const string CHANGE_ARMY_NAME_TEXT = "ChangeArmyNameText";
            public const string CHANGE_ARMY_NAME_TITLE = "ChangeArmyNameTitle";

            public const string CHE_INFO_TEXT = "CheInfoMessage";
            public const string CHE_INFO_TITLE = "CheInfoTitle";

            public const string CHEST_RESOURCES_TITLE = "ChestResourcesTitle";
            public const string CHEST_RESOURCES_TEXT = "ChestResourcesText";

            public const string RESTORE_PURCHASES_TITLE = "RestorePurchasesTitle";
            public const string RESTORE_PURCHASES_SUCCESS_TEXT = "RestorePurchasesSuccessText";
            public const string RESTORE_PURCHASES_FAILURE_TEXT = "RestorePurchasesFailureText";

            /// <summary>
            /// One shared title key, with one description key for each permission named in the
            /// fields, and a button key for opening the app settings.
            /// </summary>
            public const string DESCRIBE_PERMISSION_TITLE = "DescribePermissionTitle";
            public const string GET_ACCOUNTS_PERMISSION_DESCRIPTION_TEXT = "GetAccountsPermissionDescription";
            public const string WRITE_EXTERNAL_STORAGE_PERMISSION_DESCRIPTION_TEXT = "WriteExternalStoragePermissionDescription";
            public const string SHOW_APP_SETTINGS_BUTTON_TEXT = "ShowAppSettingsButtonText";

            /// <summary>
            /// The button value is fixed, while the title and description are templates: formatting
            /// with "Gold" gives "GoldActivatedTitle" and "GoldActivatedDescription".
            /// </summary>
            public const string MULTIPLIER_ACTIVATED_BUTTON = "MultiplierActivatedButton";
            public const string MULTIPLIER_ACTIVATED_TITLE = "{0}ActivatedTitle";
            public const string MULTIPLIER_ACTIVATED_DESCRIPTION = "{0}ActivatedDescription";

            /// <summary>
            /// Two requirement popups, evolution and VIP, each with a title and a text.
            /// </summary>
            public const string EVOLUTION_REQUIRED_TITLE = "EvolutionRequiredTitle";
            public const string EVOLUTION_REQUIRED_TEXT = "EvolutionRequiredText";

            public const string VIP_REQUIRED_TITLE = "VipRequiredTitle";
            public const string VIP_REQUIRED_TEXT = "VipRequiredText";

            public const string REFRESH_ROOKIES_MESSAGE = "RefreshRookiesMessage";
            public const string REFRESH_ROOKIES_MESSAGE_PT_2 = "RefreshRookiesMessagePt2";
            public const string REFRESH_ROOKIES_CHECKBOX_MESSAGE = "RefreshRookiesCheckboxMessage";
            /// <summary>
            /// Two buttons and two labels, for trooper rank-up and for skill level-up.
            /// </summary>
            public const string TROOPER_RANK_UP_BUTTON = "TrooperRankUpButton";
            public const string SKILL_LEVEL_UP_BUTTON = "SkillLevelUpButton";
            public const string TROOPER_RANK_UP_LABEL = "TrooperRankUpLabel";
            public const string SKILL_LEVEL_UP_LABEL = "SkillLevelUpLabel";

            /// <summary>
            /// The two button values are numbered "GDPR_Button_1" and "GDPR_Button_2". The field
            /// names say which is accept and which is policy, and GDPR_URL's value is a key,
            /// "PrivacyPolicyURL", not an address.
            /// </summary>
            public const string GDPR_TITLE = "GDPR_Title";
            public const string GDPR_TEXT = "GDPR_Text";
            public const string GDPR_ACCEPT = "GDPR_Button_1";
            public const string GDPR_POLICY = "GDPR_Button_2";
            public const string GDPR_URL = "PrivacyPolicyURL";

            /// <summary>
            /// These three values use underscores; WARNING_HEALING_SPEEDUP maps to
            /// "Warning_Healing_SpedUp", spelled exactly as shown.
            /// </summary>
            public const string WARNING_TRAINING_SPEEDUP = "Warning_Training_SpeedUp";
            public const string WARNING_TROOPERS_CHANGE = "Warning_Troopers_Change";
            public const string WARNING_HEALING_SPEEDUP = "Warning_Healing_SpedUp";

            /// <summary>
            /// The first pair's field names say RESET_TUTORIAL, while its values begin with
            /// NewTutorial. Only the CONFIRM pair's values begin with ResetTutorial.
            /// </summary>
            public const string RESET_TUTORIAL_TITLE = "NewTutorialConfirmationTitle";
            public const string RESET_TUTORIAL_MESSAGE = "NewTutorialConfirmationDescription";
            public const string RESET_TUTORIAL_CONFIRM_TITLE = "ResetTutorialConfirmationTitle";
            public const string RESET_TUTORIAL_CONFIRM_MESSAGE = "ResetTutorialConfirmationDescription";
        }

        /// <summary>
        /// GradeUp and LevelUp both declare POPUP_TILE; the class path chooses between
        /// "RankUpPopupTitle" and "LevelUpPopupTitle".
        /// </summary>
        public static class GradeUp
        {
            public const string POPUP_TILE = "RankUpPopupTitle";
        }

        /// <summary>
        /// These values are short generic words such as "Title" or "AcceptButtonText", with no VIP
        /// prefix. Any other constant holding the same string would share the entry.
        /// </summary>
        public static class JoinVIP
        {
            public const string TITLE = "Title";
            public const string TITLE_MESSAGE = "TitleMessage";
            public const string CONGRATULATION_TITLE = "CongratulationTitle";
            public const string CONGRATULATION_TITLE_MESSAGE = "CongratulationTitleMessage";
            public const string ACCEPT_BUTTON_TEXT = "AcceptButtonText";
            public const string EXTRA_TRAINER_BOOST_TITLE = "ExtraTrainerBoostTitle";
            public const string VETERANS_BOOST_TITLE = "VeteransBoostTitle";
            public const string PVP_BOOST_TITLE = "PVPBoostTitle";
            /// <summary>
            /// The field names end in DESCREPTION, while the values end in Description.
            /// </summary>
            public const string EXTRA_TRAINER_BOOST_DESCREPTION = "ExtraTrainerBoostDescription";
            public const string VETERANS_BOOST_DESCREPTION = "VeteransBoostDescription";
            public const string PVP_BOOST_DESCREPTION = "PVPBoostDescription";
            public const string CONGRATULATION_BUTTON_TEXT = "CongratulationButtonText";
        }

        public static class LevelUp
        {
            public const string POPUP_TILE = "LevelUpPopupTitle";
            public const string MAX_LEVEL_LABEL = "LevelUpPopupMaxLevelLabel";
        }

        public static class Settings
        {
            public const string CHANGE_NAME_BUTTON = "ChangeNameButton";
        }

        /// <summary>
        /// Keys for the shop popup, several of them templates that take a product or multiplier
        /// identifier as their prefix.
        /// </summary>
        public static class Shop
        {
            public const string VIP_ACQUIRE_DESCRIPTION_PATTERN = "VipSubscriptionDescription";
            public const string VIP_RENEW_DESCRIPTION_PATTERN = "VipSubscriptionRenewDescription";
            public const string VIP_SUBSCRIPTION_DISCOUNT_DURATION = "VipSubscriptionDiscountDuration";
            public const string UPGRADE_LEVEL = "UpgradeLevel";

            public const string ROOM_IMPROVEMENT_REQUIRED = "ImprovementRequired";
            public const string ARSENAL_EXTRA_SLOTS = "ArsenalExtraSlotsName";
            public const string ARSENAL_EXTRA_SLOTS_DESCRIPTION = "ArsenalExtraSlotsDescription";
            public const string FREE_PRODUCT_PRICE = "FreeProductPrice";
            /// <summary>
            /// Identical to StatInfo.SOLDIER_CLASS_DESCRIPTION_KEY_PATTERN, so formatting either
            /// with the same argument, for example "X", gives the same key, "XDescription".
            /// </summary>
            public const string MULTIPLIER_DESCRIPTION = "{0}Description";
            /// <summary>
            /// The four chest templates share one argument: formatting each with "X" gives
            /// "XProductName", "XDefaultDescription", "XTimerDescription" and "XCountDescription".
            /// </summary>
            public const string CHEST_PRODUCT_NAME = "{0}ProductName";
            public const string CHEST_DEFAULT_DESCRIPTION = "{0}DefaultDescription";
            public const string CHEST_TIMER_DESCRIPTION_PATTERN = "{0}TimerDescription";
            public const string CHEST_COUNT_DESCRIPTION = "{0}CountDescription";

            public const string STARTER_PACK_DESCRIPTION = "StarterPackDescription";
            public const string OFFICER_PACK_DESCRIPTION = "OfficerPackDescription";
            public const string XMAS_PACK_DESCRIPTION = "ChristmasPackDescription";
            public const string SPRING_PACK_DESCRIPTION = "SpringPackDescription";
            public const string LOCKED_CHEST_PRODUCT_DESCRIPTION = "LockedChestProductDescription";
        }

        /// <summary>
        /// Keys for the skill info popup: four parameter labels with a Param prefix, level and
        /// grade requirement texts, and three name templates.
        /// </summary>
        public static class SkillInfo
        {
            public const string DAMAGE = "ParamDamage";
            public const string RANGE = "ParamRange";
            /// <summary>
            /// SkillInfo.ACCURACY is "ParamAccuracy", while StatInfo.ACCURACY is "ACCURACY", so the
            /// same field name gives different strings depending on the enclosing class.
            /// </summary>
            public const string ACCURACY = "ParamAccuracy";
            public const string AMMO = "ParamAmmo";
            public const string MAX_LEVEL_ACHIEVED = "MaxLevelAchieved";
            public const string INSTANT_SKILL_LEVEL_UP_BUTTON = "InstantSkillLevelUpEnabledButton";
            public const string LEVEL_REQUIRED = "LevelRequired";
            public const string LEVEL_TO_NEXT_REQUIRED = "LevelToNextRequired";
            public const string SKILL_LEVEL = "SkillLevel";
            public const string GRADE_REQUIRED = "GradeToGetSkillRequired";
            public const string GRADE_TO_NEXT_REQUIRED = "GradeToNextLevelSkillRequired";
            public const string SKILL_LEVEL_LONG = "SkillLevelLong";
            public const string SECRETE_SKILL_NAME = "SecretSkillName";
            public const string SKILL_EVOLUTION = "SkillEvolution";
            /// <summary>
            /// Formatting the three templates with "X" gives "XName", "XDisplayNameTemplate" and
            /// "XDescriptionTemplate".
            /// </summary>
            public const string SKILL_NAME = "{0}Name";
            public const string SKILL_IMPROVEMENT_NAME = "{0}DisplayNameTemplate";
            public const string SKILL_IMPROVEMENT_DESCRIPTION = "{0}DescriptionTemplate";
        }

        /// <summary>
        /// Keys for stat info. The four stat titles and the training count are uppercase phrases,
        /// while their descriptions are camel-case keys.
        /// </summary>
        public static class StatInfo
        {
            public const string ATTACK = "ATTACK";
            /// <summary>
            /// The field is called DEFENSE, but its value is "ARMOR", and DEFENSE_DESCRIPTION
            /// likewise maps to "ArmorDescription".
            /// </summary>
            public const string DEFENSE = "ARMOR";
            public const string ACCURACY = "ACCURACY";
            /// <summary>
            /// The value contains a space, "HEALTH POINTS", and is matched as written.
            /// </summary>
            public const string HEALTH = "HEALTH POINTS";
            public const string ATTACK_DESCRIPTION = "AttackDescription";
            public const string DEFENSE_DESCRIPTION = "ArmorDescription";
            public const string ACCURACY_DESCRIPTION = "AccuracyDescription";
            public const string HEALTH_DESCRIPTION = "HealthDescription";
            public const string TRAININGS_COUNT = "TRAINING COUNT";
            public const string TRAININGS_COUNT_DESCRIPTION = "TrainingCountText";
            /// <summary>
            /// The class-description template is the same as Shop.MULTIPLIER_DESCRIPTION; the short
            /// variant adds Short before Description.
            /// </summary>
            public const string SOLDIER_CLASS_DESCRIPTION_KEY_PATTERN = "{0}Description";
            public const string SOLDIER_CLASS_SHORT_DESCRIPTION_KEY_PATTERN = "{0}ShortDescription";
        }

        /// <summary>
        /// Keys for the training popup: a MAX word, a title key, a start-button template and a
        /// free-training count key.
        /// </summary>
        public static class Training
        {
            public const string MAX = "MAX";
            public const string TRAINING_STEP = "TrainingPopupTitle";
            /// <summary>
            /// Formatting with "3" gives "Start training (3)"; the parentheses are literal text
            /// around the slot.
            /// </summary>
            public const string START_TRAINING = "Start training ({0})";
            public const string FREE_TRAININGS_COUNT = "FreeTrainingsCount";
        }
    }

    /// <summary>
    /// Amount templates that put a number in front of a resource word: formatting CASH_AMOUNT with
    /// 500 gives "500 cash".
    /// </summary>
    public static class ProductInfo
    {
        public const string CASH_AMOUNT = "{0} cash";
        public const string COINS_COUNT = "{0} coins";
        public const string STARS_COUNT = "{0} stars";
        public const string EXPERIENCE_COUNT = "{0} experience";
    }

    /// <summary>
    /// All three values are literal English phrases, and CANNOT_REGISTER includes an apostrophe,
    /// "CAN'T REGISTER NEW PLAYER".
    /// </summary>
    public static class Registration
    {
        public const string WARNING_WRONG_NAME_INPUT = "NAME YOUR ARMY";
        public const string CANNOT_REGISTER = "CAN'T REGISTER NEW PLAYER";
        public const string ARMY_NAME = "Army name";
    }

    /// <summary>
    /// Keys for rooms and their improvements, mixing one- and two-slot templates with fixed room
    /// names.
    /// </summary>
    public static class Rooms
    {
        /// <summary>
        /// Takes two arguments in order: formatting with 2 and 5 gives
        /// "Improvement2Parameter5DisplayName". With only one argument, string.Format throws
        /// FormatException, because {1} has nothing to fill it.
        /// </summary>
        public const string IMPROVEMENT_PARAMETER_NAME_TEMPLATE = "Improvement{0}Parameter{1}DisplayName";
        /// <summary>
        /// Formatting with 2 and 3 gives "Improvement2Description3". Unlike the parameter template,
        /// the second number follows the word Description.
        /// </summary>
        public const string IMPROVEMENT_DESCRIPTION = "Improvement{0}Description{1}";
        public const string IMPROVEMENT_NAME_TEMPLATE = "Improvement{0}DisplayName";

        /// <summary>
        /// Written as System.Obsolete in full, which compiles with or without the using directive.
        /// Any use produces warning CS0618 with this message; it does not cause an error.
        /// </summary>
        [System.Obsolete("use the direct keys like HOSPITAL_NAME and etc")]
        public const string ROOM_NAME = "Room{0}DisplayName";
        /// <summary>
        /// The four room names are direct keys numbered Lobby_Room1 to Lobby_Room4 and need no
        /// formatting.
        /// </summary>
        public const string HOSPITAL_NAME = "Lobby_Room1";
        public const string COMMAND_CENTER_NAME = "Lobby_Room2";
        public const string LIVING_ROOM_NAME = "Lobby_Room3";
        public const string GYM_NAME = "Lobby_Room4";
    }

    /// <summary>
    /// Keys for social features: inbox labels, network names, login and invite texts, plus a set of
    /// templates that take a prefix.
    /// </summary>
    public static class Social
    {
        public const string INBOX_CAPTION = "INBOX";
        public const string ROGER_THAT = "InboxPopupRogerButton";
        public const string READ = "InboxPopupReadButton";

        /// <summary>
        /// One display-name key per network: VK, Facebook, Game Center and Google Play.
        /// </summary>
        public const string VK_SOCIAL_NETWORK_NAME = "VKSocialNetworkName";
        public const string FB_SOCIAL_NETWORK_NAME = "FacebookSocialNetworkName";
        public const string GC_SOCIAL_NETWORK_NAME = "GameCenterSocialNetworkName";
        public const string GOOGLE_PLAY_SOCIAL_NETWORK_NAME = "GooglePlaySocialNetworkName";

        public const string AUTH_POPUP_TITLE = "AuthTitle";
        public const string UNKNOWN_ERROR_MESSAGE = "NotSpecifiedAuthError";
        public const string LOGIN_BUTTON_TEXT = "SocialNetworkLoginButtonText";
        public const string LOGOUT_BUTTON_TEXT = "SocialNetworkLogoutButtonText";
        public const string LOGIN_DESCRIPTION = "SocialNetworkLoginText";
        public const string INVITE_FRIENDS_BUTTON_TEXT = "SocialNetworkInviteFriendsButtonText";
        public const string INVITE_FRIEND_MESSAGE = "InviteFriendsTextMessage";
        public const string INVITE_FRIENDS_POPUP_TITLE = "InviteFriendsPopupCaption";
        /// <summary>
        /// The field name says DEFAULT_SOCIAL_USER_NAME, while the value is "MyArmyName".
        /// </summary>
        public const string DEFAULT_SOCIAL_USER_NAME = "MyArmyName";
        public const string SOCIAL_ERROR_MESSAGE = "SocialErrorMessage";
        public const string MESSAGE_TO_FRIEND_AFTER_HELP = "MessageToFriendAfterHelp";

        public const string SOCIAL_ACCOUNT_SWITCH_OR_RELINK_LIMIT_MESSAGE = "SocialAccountSwitchOrRelinkLimitMessage";
        public const string OFFICIAL_VK_GROUP = "GroupVKName";
        public const string OFFICIAL_PT_GROUP_VK = "GroupTroopsName";
        public const string OFFICIAL_PT_PAGE_FB = "PageTroopsName";
        public const string EX_FRIEND_DEFAULT_NAME = "ExFriendDefaultName";
        public const string INVITE_FRIENDS_DESCRIPTION = "InviteFriendsDescription";

        /// <summary>
        /// Each of these seven templates puts its argument first: formatting with a prefix such as
        /// "Net" gives "NetSwitchAccountMessage", "NetLogoutMessage" and so on, so one prefix
        /// selects a whole family of keys.
        /// </summary>
        public const string SWITCH_USER_MESSAGE = "{0}SwitchAccountMessage";
        public const string INVALID_CLIENT_ACCESS_TOKEN = "{0}InvalidClientAccessToken";
        public const string PLAYER_CONNECTED_TO_ANOTHER_ACCOUNT = "{0}PlayerConnectedToAnotherAccount";
        public const string SOCIAL_ACCOUNT_SWITCH_OR_RELINK = "{0}SocialAccountSwitchOrRelink";
        public const string SOCIAL_ACCOUNT_CAN_NOT_BE_DISCONNECTED = "{0}SocialAccountCanNotBeDisconnected";
        public const string SOCIAL_ACCOUNT_SUCCESSFUL_RELINK = "{0}SocialAccountSuccessfulRelink";
        public const string LOGOUT_MESSAGE = "{0}LogoutMessage";
    }

    /// <summary>
    /// Formatting with 2 gives "StatusGood2" or "StatusBad2". The two templates take the same kind
    /// of argument and differ only in Good or Bad.
    /// </summary>
    public static class SoldierStatusesAfterBattle
    {
        public const string GOOD_STATUS_KEY_TEMPLATE = "StatusGood{0}";
        public const string BAD_STATUS_KEY_TEMPLATE = "StatusBad{0}";
    }

    /// <summary>
    /// Time templates in four forms: long plural, short single-unit, short two-unit, and fixed
    /// singular phrases, plus an AGO wrapper.
    /// </summary>
    public static class Time
    {
        /// <summary>
        /// Each long template puts the number before a plural unit: formatting DAYS_TEMPLATE with 3
        /// gives "3 days". These templates always produce the plural form; the singular cases are
        /// the ONE_ constants further down.
        /// </summary>
        public const string MONTHS_TEMPLATE = "{0} months";
        public const string WEEKS_TEMPLATE = "{0} weeks";
        public const string DAYS_TEMPLATE = "{0} days";
        public const string HOURS_TEMPLATE = "{0} hours";
        public const string MINUTES_TEMPLATE = "{0} minutes";
        public const string SECONDS_TEMPLATE = "{0} seconds";

        /// <summary>
        /// The short forms attach the unit letter with no space: formatting with 5 gives "5d",
        /// "5h", "5m" or "5s".
        /// </summary>
        public const string DAYS_TEMPLATE_SHORT = "{0}d";
        public const string HOURS_TEMPLATE_SHORT = "{0}h";
        public const string MINUTES_TEMPLATE_SHORT = "{0}m";
        public const string SECONDS_TEMPLATE_SHORT = "{0}s";
        /// <summary>
        /// These two-slot forms need two arguments: formatting with 2 and 5 gives "2d 5h". With
        /// only one argument, string.Format throws FormatException.
        /// </summary>
        public const string DAYS_HOURS_TEMPLATE_SHORT = "{0}d {1}h";
        public const string HOURS_MINUTES_TEMPLATE_SHORT = "{0}h {1}m";
        public const string MINUTES_SECONDS_TEMPLATE_SHORT = "{0}m {1}s";

        /// <summary>
        /// These singular phrases have the number 1 built in and no slot, so formatting them leaves
        /// them unchanged.
        /// </summary>
        public const string ONE_MONTH = "1 month";
        public const string ONE_WEEK = "1 week";
        public const string ONE_DAY = "1 day";
        public const string ONE_HOUR = "1 hour";
        public const string ONE_MINUTE = "1 minute";
        public const string ONE_SECOND = "1 second";

        /// <summary>
        /// Can wrap another time string: formatting DAYS_TEMPLATE with 3 and then this template
        /// with the result gives "3 days ago".
        /// </summary>
        public const string AGO_TEMPLATE = "{0} ago";
    }

    /// <summary>
    /// One title and one message key for each of four trooper states. The TRAINIG fields map to
    /// values spelled Training.
    /// </summary>
    public static class TrooperState
    {
        public const string NOT_BUSY_STATE = "StateNotBusyTitle";
        public const string IN_SQUAD_STATE = "StateInSquadTitle";
        public const string HEALING_STATE = "StateHealingTitle";
        public const string TRAINIG_STATE = "StateTrainingTitle";
        public const string NOT_BUSY_STATE_DESCRIPTION = "StateNotBusyMessage";
        public const string IN_SQUAD_STATE_DESCRIPTION = "StateInSquadMessage";
        public const string HEALING_STATE_DESCRIPTION = "StateHealingMessage";
        public const string TRAINIG_STATE_DESCRIPTION = "StateTrainingMessage";
    }

    public static class TroopersListScreen
    {
        /// <summary>
        /// Formatting with 3 gives "Barracks lvl 3". The field name says DAY_ROOM, while the fixed
        /// text says Barracks.
        /// </summary>
        public const string DAY_ROOM_LVL_REQUIRED = "Barracks lvl {0}";
        public const string KILLS_COUNT = "KillsCount";
    }

    /// <summary>
    /// Keys for the tutorial: character names, a tap prompt, story scene and dialog lines, and
    /// battle hints.
    /// </summary>
    public static class Tutorial
    {
        public const string GIRL_NAME = "PersonNameGirl";
        public const string TROOPER_NAME = "PersonNameTrooper";
        public const string DOG_NAME = "PersonNameDog";
        public const string COMMANDO_NAME = "PersonNameCommando";
        public const string ROCKETEER_NAME = "PersonNameRocketeer";
        public const string SNIPER_NAME = "PersonNameSniper";
        public const string TAP_SCREEN_MESSAGE = "Tap";
        /// <summary>
        /// Each story-scene value is StoryScene followed by two numbers joined by an underscore,
        /// the same two numbers that appear in the field name.
        /// </summary>
        public const string STORY_SCENE_1_1 = "StoryScene1_1";
        public const string STORY_SCENE_1_5 = "StoryScene1_5";
        public const string STORY_SCENE_1_6 = "StoryScene1_6";
        public const string STORY_SCENE_1_7 = "StoryScene1_7";
        public const string STORY_SCENE_1_9 = "StoryScene1_9";
        public const string STORY_SCENE_1_10 = "StoryScene1_10";
        public const string STORY_SCENE_1_11 = "StoryScene1_11";
        public const string STORY_SCENE_2_1 = "StoryScene2_1";
        public const string STORY_SCENE_2_2 = "StoryScene2_2";
        public const string STORY_SCENE_2_3 = "StoryScene2_3";
        public const string STORY_SCENE_2_4 = "StoryScene2_4";
        public const string STORY_SCENE_2_5 = "StoryScene2_5";
        public const string STORY_SCENE_2_6 = "StoryScene2_6";
        public const string STORY_SCENE_2_7 = "StoryScene2_7";
        public const string STORY_SCENE_2_8 = "StoryScene2_8";
        public const string STORY_SCENE_3_1 = "StoryScene3_1";
        public const string STORY_SCENE_3_2 = "StoryScene3_2";
        public const string STORY_SCENE_3_4 = "StoryScene3_4";
        public const string STORY_SCENE_3_5 = "StoryScene3_5";
        public const string STORY_SCENE_3_6 = "StoryScene3_6";
        public const string STORY_SCENE_3_8 = "StoryScene3_8";
        public const string STORY_SCENE_3_9 = "StoryScene3_9";
        public const string STORY_SCENE_3_10 = "StoryScene3_10";
        public const string STORY_SCENE_3_11 = "StoryScene3_11";
        public const string STORY_SCENE_3_12 = "StoryScene3_12";
        public const string STORY_SCENE_4_1 = "StoryScene4_1";
        public const string STORY_SCENE_4_2 = "StoryScene4_2";
        public const string STORY_SCENE_5_1 = "StoryScene5_1";
        public const string STORY_SCENE_5_2 = "StoryScene5_2";
        public const string STORY_SCENE_5_3 = "StoryScene5_3";
        public const string STORY_SCENE_5_4 = "StoryScene5_4";
        public const string STORY_SCENE_5_5 = "StoryScene5_5";
        public const string STORY_SCENE_5_6 = "StoryScene5_6";
        public const string STORY_SCENE_5_7 = "StoryScene5_7";
        public const string STORY_SCENE_5_8 = "StoryScene5_8";
        public const string STORY_SCENE_5_9 = "StoryScene5_9";
        public const string STORY_SCENE_5_10 = "StoryScene5_10";
        public const string STORY_SCENE_5_11 = "StoryScene5_11";
        public const string STORY_SCENE_5_12 = "StoryScene5_12";
        public const string STORY_SCENE_5_13 = "StoryScene5_13";
        public const string STORY_SCENE_5_14 = "StoryScene5_14";
        public const string STORY_SCENE_5_15 = "StoryScene5_15";
        public const string STORY_SCENE_5_16 = "StoryScene5_16";
        public const string STORY_SCENE_5_17 = "StoryScene5_17";
        public const string STORY_SCENE_5_18 = "StoryScene5_18";
        public const string STORY_SCENE_6_1 = "StoryScene6_1";
        public const string STORY_SCENE_6_2 = "StoryScene6_2";
        public const string STORY_SCENE_6_3 = "StoryScene6_3";
        public const string STORY_SCENE_6_4 = "StoryScene6_4";
        public const string STORY_SCENE_6_5 = "StoryScene6_5";
        public const string STORY_SCENE_6_6 = "StoryScene6_6";
        public const string STORY_SCENE_6_7 = "StoryScene6_7";
        public const string STORY_SCENE_6_8 = "StoryScene6_8";
        public const string STORY_SCENE_6_9 = "StoryScene6_9";
        public const string STORY_SCENE_6_10 = "StoryScene6_10";
        /// <summary>
        /// The dialog values join the word and the first number directly, "StoryDialog2_1", while
        /// the field names place an underscore only before the second number.
        /// </summary>
        public const string STORY_DIALOG2_1 = "StoryDialog2_1";
        public const string STORY_DIALOG3_2 = "StoryDialog3_2";
        public const string STORY_DIALOG4_1 = "StoryDialog4_1";
        public const string STORY_DIALOG4_2 = "StoryDialog4_2";
        public const string STORY_DIALOG4_3 = "StoryDialog4_3";

        /// <summary>
        /// The battle hints use underscores throughout their values, "Tutorial_Battle1_Hint1",
        /// unlike the camel-case story keys above them.
        /// </summary>
        public const string TUTORIAL_BATTLE1_HINT1 = "Tutorial_Battle1_Hint1";
        public const string TUTORIAL_BATTLE1_HINT2 = "Tutorial_Battle1_Hint2";
        public const string TUTORIAL_BATTLE1_HINT3 = "Tutorial_Battle1_Hint3";
        public const string TUTORIAL_BATTLE1_HINT4 = "Tutorial_Battle1_Hint4";
    }

    /// <summary>
    /// Keys for the VIP campaign's optional reward: a popup title, two popup messages, four view
    /// texts for different reward states, and an auto-collect notification.
    /// </summary>
    public static class VipCampaign
    {
        public const string OPTIONAL_REWARD_CONDITION_POPUP_TITLE = "OptionalRewardReceiveConditionPopupTitle";
        public const string OPTIONAL_REWARD_AVAILABLE_POPUP_MESSAGE = "OptionalRewardAvailablePopupMessage";
        public const string OPTIONAL_REWARD_LOST_POPUP_MESSAGE = "OptionalRewardLostPopupMessage";
        public const string OPTIONAL_REWARD_VIEW_CAMPAIGN_NOT_STARTED_MESSAGE = "CampaignNotStartedOptionalRewardViewText";
        public const string OPTIONAL_REWARD_VIEW_WAITING_MISSIONS_MESSAGE = "WaitingMIssionsOptionalRewardViewText";
        public const string OPTIONAL_REWARD_VIEW_EXPIRATION_MESSAGE = "ExpirationOptionalRewardViewText";
        public const string OPTIONAL_REWARD_VIEW_LOST_MESSAGE = "LostOptionalRewardViewText";
        public const string VIP_CAMPAIGN_AUTO_COLLECTED_REWARD_NOTIFICATION = "VipCampaignAutoCollectedRewardNotification";
    }

    /// <summary>
    /// One key for each of five wound severities, from scratch to critical, each value in the form
    /// WoundType, then the severity, then Text.
    /// </summary>
    public static class Wounds
    {
        public const string WOUND_SCRATCH = "WoundTypeScratchText";
        public const string WOUND_LIGHT = "WoundTypeLightText";
        public const string WOUND_MEDIUM = "WoundTypeMediumText";
        public const string WOUND_SERIOUS = "WoundTypeSeriousText";
        public const string WOUND_CRITICAL = "WoundTypeCriticalText";
    }
}
