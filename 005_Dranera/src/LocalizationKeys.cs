/// <summary>
/// Holds string constants for text lookup, grouped by game area in nested static classes and
/// reached by full path such as LocalizationKeys.Popups.Confirm.YES_BUTTON. Most values are
/// camel-case keys. Some are uppercase captions or plain English phrases, and many are composite
/// format strings with {0} or {1} placeholders. Every member is const, so its value is copied into
/// each calling assembly at compile time, and callers in other assemblies must be rebuilt to see a
/// changed value. The class has no namespace, so it sits in the global namespace.
/// </summary>
public static class LocalizationKeys
{
    /// <summary>
    /// All four values here are composite format strings that need arguments before use.
    /// </summary>
    public static class Rooms
    {
        /// <summary>
        /// Needs two arguments: string.Format with 3 and 2 gives
        /// "Improvement3Parameter2DisplayName". Passing only one argument throws FormatException
        /// because {1} has nothing to fill it.
        /// </summary>
        public const string IMPROVEMENT_PARAMETER_NAME_TEMPLATE = "Improvement{0}Parameter{1}DisplayName";

        /// <summary>
        /// Although it lacks the _TEMPLATE suffix, this also takes two arguments; 3 and 1 give
        /// "Improvement3Description1".
        /// </summary>
        public const string IMPROVEMENT_DESCRIPTION            = "Improvement{0}Description{1}";

        /// <summary>
        /// One argument; 7 gives "Improvement7DisplayName".
        /// </summary>
        public const string IMPROVEMENT_NAME_TEMPLATE = "Improvement{0}DisplayName";

        /// <summary>
        /// One argument; 2 gives "Room2DisplayName". Any literal brace added to these templates
        /// must be doubled as {{ or }}, or formatting throws FormatException.
        /// </summary>
        public const string ROOM_NAME                = "Room{0}DisplayName";
    }

    /// <summary>
    /// The values in this group are English phrases rather than camel-case keys.
    /// </summary>
    public static class Registration
    {
        public const string WARNING_WRONG_NAME_INPUT = "NAME YOUR ARMY";
        
        public const string CANOTT_REGISTER = "CAN'T REGISTER NEW PLAYER";

		public const string ARMY_NAME = "Army name";
    }

    /// <summary>
    /// Mixes camel-case keys with uppercase tab captions and battle result phrases.
    /// </summary>
    public static class MilitaryBase
    {
        public const string REPORTS_EMPTY_DEFENSE_LIST_TEXT = "EmptyDefenseListText";

        public const string REPORTS_EMPTY_ATTACK_LIST_TEXT = "EmptyAttackListText";

        /// <summary>
        /// The four leaderboard tab values are the uppercase captions themselves, not lookup-style
        /// keys.
        /// </summary>
        public const string LEADERBOARD_FRIENDS_TAB_NAME = "FRIENDS";

        public const string LEADERBOARD_GLOBAL_TAB_NAME = "GLOBAL";

        public const string LEADERBOARD_MY_RANK_TAB_NAME = "MY RANK";

        public const string LEADERBOARD_LOCAL_TAB_NAME = "LOCAL";

        /// <summary>
        /// One value for each battle outcome: win, loss and draw.
        /// </summary>
        public const string BATTLE_REPORT_WIN = "YOU WON";
        
        public const string BATTLE_REPORT_LOSE = "YOU LOST";
        
        public const string BATTLE_REPORT_DRAW = "DRAW";

        public const string POPUP_END_LADDER_RESULT_TEXT = "PopupEndLadderResultText";

        public const string ARSENAL_ROW_LABEL = "ArsenalRowLabel";

        public const string ARSENAL_SLOT_LOCKED = "ArsenalSlotLocked";

        /// <summary>
        /// The value is "SETTINGS", which differs from the constant's wording, so match it by value
        /// when tracing where the text appears.
        /// </summary>
        public const string SOLDIER_FILE_TAB = "SETTINGS";
    }

    /// <summary>
    /// Each of the four states has a *Title value and a matching *Message value, so a new state
    /// needs both constants.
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

    public static class Battle
    {
        public const string REPLAY = "Replay";

        public const string VIDEO = "Video";

        /// <summary>
        /// The mode tips share a Name_tip pattern, and Airstrike has separate select and set
        /// variants.
        /// </summary>
        public const string HEAL_MODE_TIP = "Heal_tip";

        public const string REANIMATION_MODE_TIP = "Ressurection_tip";

        public const string TACTIC_MODE_TIP = "Tactic_tip";

        public const string AIRSTRIKE_MODE_SELECT_TIP = "Airstrike_tip";

        public const string AIRSTRIKE_MODE_SET_TIP = "Airstrike_Set_tip";

        /// <summary>
        /// These two friend-help tips do not follow the _tip suffix used by the mode tips above.
        /// </summary>
        public const string FRIENDS_HELP_SELECT_TIP = "SelectTrooperHelp";

        public const string FRIENDS_HELP_INVITE_TIP = "NoFriendsForHelp";

        /// <summary>
        /// Three keys naming battle supplies, in plain camel case.
        /// </summary>
        public const string AID_KITS = "AidKits";

        public const string AIRSTRIKES = "AirStrikes";

        public const string REANIMATION_UNITS = "ReanimationUnits";

        public const string HEALING_TIMER_TEXT = "HealingTimerText";

        public const string LEVLE_IP = "TrooperLevelUp";

        public const string WAVE_NAME = "WaveNameTemplate";

        public const string TUTORIAL_ARMY_KEY = "MyArmyKey";

        /// <summary>
        /// The only template in Battle; argument 2 gives "SpeedName2".
        /// </summary>
        public const string SPEED_MODE_NAME = "SpeedName{0}";
    }

    /// <summary>
    /// Builds good and bad status keys from one template each.
    /// </summary>
    public static class SoldierStatusesAfterBattle
    {
        /// <summary>
        /// Argument 1 gives "StatusGood1" here and "StatusBad1" from BAD_STATUS_KEY_TEMPLATE below.
        /// </summary>
        public const string GOOD_STATUS_KEY_TEMPLATE = "StatusGood{0}";

        public const string BAD_STATUS_KEY_TEMPLATE = "StatusBad{0}";
    }

    /// <summary>
    /// Mostly fixed keys, plus two prefix templates at the end.
    /// </summary>
    public static class Ladder
    {
        public const string EXPIRED = "Expired";

        public const string AWAITING_RESULTS = "WaitingResults";

        public const string HALL_OF_FAME_REPARING = "HallOfFameUnderConstruction";

        public const string REWARD_TITLE = "RewardsTitle";

        public const string BATTLES_COUNT = "BattlesNumber";

        public const string LADDER_DESCRIPTION = "LadderDescription";

        public const string LADDER_HOF_URL = "Ladder_hof_url";

        /// <summary>
        /// Prefix templates: argument "abc" gives "abc_descr_short" here and "abc_descr_long"
        /// below, so both descriptions of one item share the same argument.
        /// </summary>
        public const string LADDER_SHORT_DESCRIPTION_TEMPLATE = "{0}_descr_short";

        public const string LADDER_LONG_DESCRIPTION_TEMPLATE = "{0}_descr_long";
    }

    /// <summary>
    /// Five wound severities, each matched to a WoundType*Text key.
    /// </summary>
    public static class Wounds
    {
        public const string WOUND_SCRATCH = "WoundTypeScratchText";

        public const string WOUND_LIGHT = "WoundTypeLightText";

        public const string WOUND_MEDIUM = "WoundTypeMediumText";

        public const string WOUND_SERIOUS = "WoundTypeSeriousText";

        public const string WOUND_CRITICAL = "WoundTypeCriticalText";
    }

    /// <summary>
    /// Popup keys, nested one more level by popup kind, so references need the inner class name,
    /// such as Popups.Confirm or Popups.JoinVIP.
    /// </summary>
    public static class Popups
    {
        public static class Common
        {
            public const string CHANGE_NAME_BUTTON = "ChangeNameButton";
        }

        /// <summary>
        /// Title and message pairs for the offer and congratulation stages, three boost
        /// title/description pairs, and a button key for each stage.
        /// </summary>
        public static class JoinVIP
        {
            /// <summary>
            /// Generic values like "Title" and "TitleMessage" carry no popup prefix, so only the
            /// enclosing class path tells them apart in code.
            /// </summary>
            public const string TITLE = "Title";

            public const string TITLE_MESSAGE = "TitleMessage";

            public const string CONGRATULATION_TITLE = "CongratulationTitle";

            public const string CONGRATULATION_TITLE_MESSAGE = "CongratulationTitleMessage";

            public const string ACCEPT_BUTTON_TEXT = "AcceptButtonText";

            /// <summary>
            /// Each boost has a *BoostTitle and a *BoostDescription entry, so adding a boost needs
            /// both constants.
            /// </summary>
            public const string EXTRA_TRAINER_BOOST_TITLE = "ExtraTrainerBoostTitle";

            public const string VETERANS_BOOST_TITLE = "VeteransBoostTitle";
            
            public const string PVP_BOOST_TITLE = "PVPBoostTitle";

            public const string EXTRA_TRAINER_BOOST_DESCREPTION = "ExtraTrainerBoostDescription";

            public const string VETERANS_BOOST_DESCREPTION = "VeteransBoostDescription";

            public const string PVP_BOOST_DESCREPTION = "PVPBoostDescription";

            public const string CONGRATULATION_BUTTON_TEXT = "CongratulationButtonText";
        }

        /// <summary>
        /// The largest group: mostly *Title and *Message pairs for confirmation dialogs, plus
        /// shared button labels.
        /// </summary>
        public static class Confirm
        {
            public const string DEFAULT_CONFIRM_BUTTON = "DefaultConfirmButton";

            public const string DEFAULT_SELL_BUTTON = "DefaultSellButton";

            public const string DEFAULT_BUY_MESSAGE = "DefaultBuyMessage";

            public const string BUY_STARS_TITLE = "BuyStarsTitle";

            public const string DEFAULT_ENTER_SHOP_BUTTON = "DefaultEnterShopButton";

            public const string REFILL_CASH_MESSAGE = "RefillCashMessage";

            /// <summary>
            /// The value is "RefillSkillPointsMessage", which differs from the constant's STARS
            /// wording, so search by value when matching text data.
            /// </summary>
            public const string REFILL_STARS_MESSAGE = "RefillSkillPointsMessage";

            /// <summary>
            /// The dismiss-soldier values use "DissmisTitle" and "DeleteSoldier" wording rather
            /// than the constant names, so look them up by value.
            /// </summary>
            public const string DISMISS_SOLDIER_TITLE = "DissmisTitle";

            public const string DISMISS_SOLDIER_MESSAGE = "DeleteSoldierText";

            public const string DISMISS_SOLDIER_BUTTON = "DeleteSoldierButton";

            public const string NO_CASH_TITLE = "NoCashTitle";

            public const string NO_CASH_MESSAGE = "NoCashMessage";

            /// <summary>
            /// The chest and subscription values end in BuyTitle/BuyText or ExtendTitle/ExtendText,
            /// not in Message.
            /// </summary>
            public const string BUY_CHEST_TITLE = "ChestBuyTitle";

            public const string BUY_CHEST_MESSAGE = "ChestBuyText";

            public const string BUY_SUBSCRIPTION_TITLE = "SubscriptionBuyTitle";

            public const string BUY_SUBSCRIPTION_MESSAGE = "SubscriptionBuyText";

			public const string EXTEND_SUBSCRIPTION_TITLE = "SubscriptionExtendTitle";

			public const string EXTEND_SUBSCRIPTION_MESSAGE = "SubscriptionExtendText";

            public const string NO_STARS_TITLE = "NoStarsTitle";

            public const string NO_STARS_MESSAGE = "NoStarsMessage";

            public const string NO_COINS_TITLE = "NoCoinsTitle";

            public const string NO_COINS_MESSAGE = "NoCoinsMessage";

            public const string SELL_SKILL_TITLE = "SellStatTitle";

            public const string SELL_SKILL_MESSAGE = "SellSkillMessage";

            public const string APP_QUIT_TITLE = "ApplicationQuitTitle";

            public const string APP_QUIT_MESSAGE = "ApplicationQuitMessage";

            public const string CUTSCENE_REPLAY_TITLE = "CutsceneReplayTitle";

            public const string CUTSCENE_REPLAY_MESSAGE = "CutsceneReplayMessage";

            public const string BUY_CASH_TITLE = "BuyCashTitle";

            /// <summary>
            /// The value is "DefaultBuyMessageCash", a variant of DEFAULT_BUY_MESSAGE's value
            /// rather than a BuyCash* key.
            /// </summary>
            public const string BUY_CASH_MESSAGE = "DefaultBuyMessageCash";

            public const string CANNOT_ATTACK_TITLE = "CanNotAttackTitle";

            public const string CANNOT_ATTACK_MESSAGE = "CanNotAttackMessage";

            /// <summary>
            /// This pair's values begin with digits and cannot be derived from the constant names.
            /// </summary>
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

            /// <summary>
            /// Generic yes and no button labels that do not belong to any single dialog.
            /// </summary>
            public const string YES_BUTTON = "YesButton";

            public const string NO_BUTTON = "NoButton";

            /// <summary>
            /// Both the relink and reset sets include a *Key value beside their text and button
            /// entries; only reset also has a title.
            /// </summary>
            public const string RELINK_CONFIRMATION_KEY = "ConfirmationKey";

            public const string RELINK_CONFIRMATION_TEXT = "ConfirmationText";

            public const string RELINK_CONFIRMATION_BUTTON_TEXT = "ConfirmationButtonText";

            public const string RESET_CONFIRMATION_TITLE = "ResetConfirmationTitle";

            public const string RESET_CONFIRMATION_KEY = "ResetConfirmationKey";

            public const string RESET_CONFIRMATION_TEXT = "ResetConfirmationText";

            public const string RESET_CONFIRMATION_BUTTON_TEXT = "ResetConfirmationButtonText";

            /// <summary>
            /// The change-army-name pair; a button key with a related name sits in Popups.Common.
            /// </summary>
            public const string CHANGE_ARMY_NAME_TEXT = "ChangeArmyNameText";

            public const string CHANGE_ARMY_NAME_TITLE = "ChangeArmyNameTitle";
        }

        public static class SkillInfo
        {
            /// <summary>
            /// The four parameter label keys share the Param prefix.
            /// </summary>
            public const string DAMAGE = "ParamDamage";

            public const string RANGE = "ParamRange";

            public const string ACCURACY = "ParamAccuracy";

            public const string AMMO = "ParamAmmo";

            /// <summary>
            /// Fixed keys for max-level, level-up button and level requirement texts.
            /// </summary>
            public const string MAX_LEVEL_ACHIEVED = "MaxLevelAchieved";

            public const string INSTANT_SKILL_LEVEL_UP_BUTTON = "InstantSkillLevelUpEnabledButton";

            public const string LEVEL_REQUIRED = "LevelRequired";

            public const string LEVEL_TO_NEXT_REQUIRED = "LevelToNextRequired";

            /// <summary>
            /// Three one-argument prefix templates: "Abc" gives "AbcName", "AbcDisplayNameTemplate"
            /// and "AbcDescriptionTemplate".
            /// </summary>
            public const string SKILL_NAME = "{0}Name";

            public const string SKILL_IMPROVEMENT_NAME = "{0}DisplayNameTemplate";

            public const string SKILL_IMPROVEMENT_DESCRIPTION = "{0}DescriptionTemplate";
        }

        /// <summary>
        /// Four stat captions stored as uppercase text, each paired with a *Description key; the
        /// DEFENSE pair uses ARMOR and Armor in its values.
        /// </summary>
        public static class StatInfo
        {
            public const string ATTACK = "ATTACK";

            public const string DEFENSE = "ARMOR";

            public const string ACCURACY = "ACCURACY";

            public const string HEALTH = "HEALTH POINTS";

            public const string ATTACK_DESCRIPTION = "AttackDescription";

            public const string DEFENSE_DESCRIPTION = "ArmorDescription";

            public const string ACCURACY_DESCRIPTION = "AccuracyDescription";

            public const string HEALTH_DESCRIPTION = "HealthDescription";

            /// <summary>
            /// Training count follows the same caption and description pairing.
            /// </summary>
            public const string TRAININGS_COUNT = "TRAINING COUNT";

            public const string TRAININGS_COUNT_DESCRIPTION = "TrainingCountText";

            /// <summary>
            /// Template: "Abc" gives "AbcDescription". The result can coincide with the fixed keys
            /// above; argument "Attack" gives "AttackDescription", the same string as
            /// ATTACK_DESCRIPTION.
            /// </summary>
            public const string SOLDIER_CLASS_NAME_KEY_PATTERN = "{0}Description";
        }

        /// <summary>
        /// Shop product keys; three of them share the AdvertisementShopProduct prefix.
        /// </summary>
        public static class Shop
        {
            public const string VIP_SUBSCRIPTION_BUYING_DESCRIPTION = "VipSubscriptionDescription";

            public const string VIP_SUBSCRIPTION_RENEW_DESCRIPTION = "VipSubscriptionRenewDescription";

            public const string VIP_SUBSCRIPTION_DISCOUNT_DURATION = "VipSubscriptionDiscountDuration";

            public const string UPGRADE_LEVEL = "UpgradeLevel";

            public const string ROOM_IMPROVEMENT_REQUIRED = "ImprovementRequired";

            /// <summary>
            /// Although the name has no Advertisement part, the value uses the same
            /// AdvertisementShopProduct prefix as the description and price keys after it.
            /// </summary>
            public const string SHOP_PRODUCT_NAME = "AdvertisementShopProductName";

            public const string ADVERTISEMENT_SHOP_PRODUCT_DESCRIPTION = "AdvertisementShopProductDescription";

            public const string FREE_SHOP_PRODUCT_PRICE = "AdvertisementShopProductPrice";

            public const string ARSENAL_EXTRA_SLOTS = "ArsenalExtraSlotsName";

            public const string ARSENAL_EXTRA_SLOTS_DESCRIPTION = "ArsenalExtraSlotsDescription";

            public const string CHEST_BUYING_DESCRIPTION = "ChestDescription";
        }

        /// <summary>
        /// English text used directly; MAX is plain, and the other two take one argument.
        /// </summary>
        public static class Training
        {
            public const string MAX = "MAX";

            /// <summary>
            /// Argument 3 gives "TRAINING STEP 3".
            /// </summary>
            public const string TRAINING_STEP = "TRAINING STEP {0}";

            /// <summary>
            /// Argument "5" gives "Start training (5)"; parentheses are literal, and only braces
            /// would need doubling.
            /// </summary>
            public const string START_TRAINING = "Start training ({0})";
        }
    }

    public static class TroopersListScreen
    {
        /// <summary>
        /// Argument 2 gives "Barracks lvl 2".
        /// </summary>
        public const string DAY_ROOM_LVL_REQUIRED = "Barracks lvl {0}";

        public const string KILLS_COUNT = "KillsCount";
    }

    public static class Social
    {
        /// <summary>
        /// Inbox caption stored as uppercase text, next to a key for the inbox popup button.
        /// </summary>
        public const string INBOX_CAPTION = "INBOX";

        public const string ROGER_THAT = "InboxPopupRogerButton";

        /// <summary>
        /// Each *_SOCIAL_NETWORK_NAME key names one network.
        /// </summary>
        public const string VK_SOCIAL_NETWORK_NAME = "VKSocialNetworkName";

        public const string FB_SOCIAL_NETWORK_NAME = "FacebookSocialNetworkName";

        public const string GC_SOCIAL_NETWORK_NAME = "GameCenterSocialNetworkName";

        public const string AUTH_POPUP_TITLE = "AuthTitle";

        public const string UNKNOWN_ERROR_MESSAGE = "NotSpecifiedAuthError";

        public const string LOGIN_BUTTON_TEXT = "SocialNetworkLoginButtonText";

        public const string LOGOUT_BUTTON_TEXT = "SocialNetworkLogoutButtonText";

        public const string LOGIN_DESCRIPTION = "SocialNetworkLoginText";

        public const string INVITE_FRIENDS_BUTTON_TEXT = "SocialNetworkInviteFriendsButtonText";

        public const string INVITE_FRIEND_MESSAGE = "InviteFriendsTextMessage";

        public const string INVITE_FRIENDS_POPUP_TITLE = "InviteFriendsPopupCaption";

        public const string DEFAULT_SOCIAL_USER_NAME = "MyArmyName";

        public const string SOCIAL_ERROR_MESSAGE = "SocialErrorMessage";

        public const string MESSAGE_TO_FRIEND_AFTER_HELP = "MessageToFriendAfterHelp";

        /// <summary>
        /// Keys for group and page names.
        /// </summary>
        public const string OFFICIAL_VK_GROUP = "GroupVKName";

        public const string OFFICIAL_PT_GROUP_VK = "GroupTroopsName";

        public const string OFFICIAL_PT_PAGE_FB = "PageTroopsName";

        public const string EX_FRIEND_DEFAULT_NAME = "ExFriendDefaultName";

        public const string INVITE_FRIENDS_DESCRIPTION = "InviteFriendsDescription";

        /// <summary>
        /// From here to the end of Social every value is a prefix template; "Abc" gives
        /// "AbcSwitchAccountMessage", so each message has one key per argument value.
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
    /// Five numbered variants for each of three notifications. Variant 1 has no numeric suffix, so
    /// the values run "ReturnToGameNotification", then "ReturnToGameNotification2" to "...5".
    /// Building a key by appending a number would need variant 1 handled separately.
    /// </summary>
    public static class Notifications
    {
        public const string RETURN_TO_GAME_1 = "ReturnToGameNotification";

        public const string RETURN_TO_GAME_2 = "ReturnToGameNotification2";

        public const string RETURN_TO_GAME_3 = "ReturnToGameNotification3";

        public const string RETURN_TO_GAME_4 = "ReturnToGameNotification4";

        public const string RETURN_TO_GAME_5 = "ReturnToGameNotification5";

        public const string LADDER_IS_ABOUT_TO_FINISH_1 = "LadderIsAboutToFinish";

        public const string LADDER_IS_ABOUT_TO_FINISH_2 = "LadderIsAboutToFinish2";

        public const string LADDER_IS_ABOUT_TO_FINISH_3 = "LadderIsAboutToFinish3";

        public const string LADDER_IS_ABOUT_TO_FINISH_4 = "LadderIsAboutToFinish4";

        public const string LADDER_IS_ABOUT_TO_FINISH_5 = "LadderIsAboutToFinish5";

        public const string ONE_DAY_BEFORE_LADDER_ENDS_1 = "OneDayBeforeLadderEnds";

        public const string ONE_DAY_BEFORE_LADDER_ENDS_2 = "OneDayBeforeLadderEnds2";

        public const string ONE_DAY_BEFORE_LADDER_ENDS_3 = "OneDayBeforeLadderEnds3";

        public const string ONE_DAY_BEFORE_LADDER_ENDS_4 = "OneDayBeforeLadderEnds4";

        public const string ONE_DAY_BEFORE_LADDER_ENDS_5 = "OneDayBeforeLadderEnds5";
    }

    /// <summary>
    /// Argument 100 gives "100 cash", "100 coins" and "100 stars" from the three templates.
    /// </summary>
    public static class ProductInfo
    {
        public const string CASH_AMOUNT = "{0} cash";

        public const string COINS_COUNT = "{0} coins";

        public const string STARS_COUNT = "{0} stars";
    }

    /// <summary>
    /// Each numbered hint keeps its number in both name and value; the numbers 9, 17, 18, 19 and 22
    /// have no constant here.
    /// </summary>
    public static class Hints
    {
        public const string HINT_1                      = "Hint1";

        public const string HINT_2                      = "Hint2";

        public const string HINT_3                      = "Hint3";

        public const string HINT_4                      = "Hint4";

        public const string HINT_5                      = "Hint5";

        public const string HINT_6                      = "Hint6";

        public const string HINT_7                      = "Hint7";

        public const string HINT_8                      = "Hint8";

        public const string HINT_10                     = "Hint10";

        public const string HINT_11                     = "Hint11";

        public const string HINT_12                     = "Hint12";

        public const string HINT_13                     = "Hint13";

        public const string HINT_14                     = "Hint14";

        public const string HINT_15                     = "Hint15";

        public const string HINT_16                     = "Hint16";

        public const string HINT_20                     = "Hint20";

        public const string HINT_21                     = "Hint21";

        public const string HINT_23                     = "Hint23";

        public const string HINT_24                     = "Hint24";

        public const string HINT_25                     = "Hint25";

        public const string HINT_26                     = "Hint26";

        public const string HINT_27                     = "Hint27";

        public const string HINT_28                     = "Hint28";

        /// <summary>
        /// From here on the hints are named rather than numbered, and not every value ends in Hint.
        /// </summary>
        public const string IMPROVEMENT_REQUIRED_HINT   = "ImprovementRequiredHint";

        public const string VIP_SUBSCRIPTION_HINT       = "VIPSubscriptionHint";

		public const string VIP_SUBSCRIPTION_REWARD_HINT = "VIPSubscriptionReward";
		
		public const string AD_GOLD     				= "GoldForAdHint";


        public const string VIDEO_NOT_AVAILABLE     = "RewardedVideoNotAvailable";

        public const string NO_PLACE_IN_SQUAD_HINT      = "NoPlaceInSquadHint";

        public const string FRIEND_HELP_REWARD_COLLECTED = "FriendHelpRewardCollectedHint";

        public const string CANT_DELETE_LAST_TROOPER    = "CantDeleteLastTrooper";

        public const string CANT_SHOW_LADDER_DETAILS    = "CantShowLadderDetails";

        public const string READY_FIGHTERS_WITH_BROKEN_SKILLS  = "HintReadyFightersWithBrokenSkills";

        public const string TAKE_ITEM_FAIL_ARSENAL_LOCKED       = "TakeItemFailArsenalLocked";

        public const string TAKE_ITEM_FAIL_ARSENAL_IS_FULL = "TakeItemFailNotEnoughSpaceInArsenal";

        public const string MISS_HINT = "MissHint";

        public const string EXPERIENCE_HINT = "ExperienceHint";

        /// <summary>
        /// The three skill-merge hints share the SkillsMerge prefix.
        /// </summary>
        public const string SKILLS_MERGE_MAX_LEVEL = "SkillsMergeMaxLevel";

        public const string SKILLS_MERGE_LEVEL_UP = "SkillsMergeLevelUp";

        public const string SKILLS_MERGE_STARS_LEFT = "SkillsMergeStarsLeft";

        /// <summary>
        /// The two SkillCannotBeUsed* keys cover the class case and the level case.
        /// </summary>
        public const string INVALID_CLASS_FOR_SKILL = "SkillCannotBeUsedByClass";

        public const string NOT_ENOUGH_EXPERIENCE_FOR_SKILL = "SkillCannotBeUsedBySoldierWithSmallLavel";

        public const string SKILL_SELF_REPAIR = "SkillSelfRepairHint";
		
		public const string WRONG_NAME_SPECIFIED = "WrongNameSpecified";
		
		public const string WRONG_PASSWORD_SPECIFIED = "WrongPasswordSpecified";
    }

    /// <summary>
    /// Plural templates, fixed singular phrases, an "ago" wrapper and compact duration formats.
    /// </summary>
    public static class Time
    {
        /// <summary>
        /// Argument 3 gives "3 months". The singular text for 1 is held separately in ONE_MONTH and
        /// the constants after it, so choosing between template and singular happens outside this
        /// class.
        /// </summary>
        public const string MONTHS_TEMPLATE = "{0} months";

        public const string WEEKS_TEMPLATE = "{0} weeks";

        public const string DAYS_TEMPLATE = "{0} days";

        public const string HOURS_TEMPLATE = "{0} hours";

        public const string MINUTES_TEMPLATE = "{0} minutes";

        public const string SECONDS_TEMPLATE = "{0} seconds";

        public const string ONE_MONTH = "1 month";

        public const string ONE_WEEK = "1 week";

        public const string ONE_DAY = "1 day";

        public const string ONE_HOUR = "1 hour";

        public const string ONE_MINUTE = "1 minute";

        public const string ONE_SECOND = "1 second";

        /// <summary>
        /// Wraps another string: "5 minutes" gives "5 minutes ago".
        /// </summary>
        public const string AGO_TEMPLATE = "{0} ago";

        /// <summary>
        /// Two-argument formats: 2 and 5 give "2d 5h" here, "2h 5m" from HOURS_MINUTES_FORMAT and
        /// "2m 5s" from MINUTES_SECONDS_FORMAT. With no format specifier an int is inserted as
        /// written, so 5 stays "5" rather than "05".
        /// </summary>
        public const string DAYS_HOURS_FORMAT = "{0}d {1}h";

        public const string HOURS_MINUTES_FORMAT = "{0}h {1}m";

        public const string MINUTES_SECONDS_FORMAT = "{0}m {1}s";

        /// <summary>
        /// Single-unit forms: 4 gives "4d", "4h", "4m" or "4s".
        /// </summary>
        public const string DAYS_FORMAT = "{0}d";

        public const string HOURS_FORMAT = "{0}h";

        public const string MINUTES_FORMAT = "{0}m";

        public const string SECONDS_FORMAT = "{0}s";
    }

    public static class Tutorial
    {
        /// <summary>
        /// Speaker name keys for the story scenes.
        /// </summary>
        public const string GIRL_NAME = "PersonNameGirl";

        public const string TROOPER_NAME = "PersonNameTrooper";

        public const string TAP_SCREEN_MESSAGE = "Tap";

        /// <summary>
        /// Story keys follow StorySceneA_B. Scene 1 has only steps 1, 5, 6, 7, 9, 10 and 11, so
        /// step numbers cannot be counted up from 1 without missing keys.
        /// </summary>
        public const string STORY_SCENE_1_1 = "StoryScene1_1";
        public const string STORY_SCENE_1_5  = "StoryScene1_5";
        public const string STORY_SCENE_1_6  = "StoryScene1_6";
        public const string STORY_SCENE_1_7  = "StoryScene1_7";
        public const string STORY_SCENE_1_9  = "StoryScene1_9";
        public const string STORY_SCENE_1_10 = "StoryScene1_10";
        public const string STORY_SCENE_1_11 = "StoryScene1_11";

        /// <summary>
        /// Scene 2 runs from 1 to 8 with no gaps.
        /// </summary>
        public const string STORY_SCENE_2_1 = "StoryScene2_1";
        public const string STORY_SCENE_2_2 = "StoryScene2_2";
        public const string STORY_SCENE_2_3 = "StoryScene2_3";
        public const string STORY_SCENE_2_4 = "StoryScene2_4";
        public const string STORY_SCENE_2_5 = "StoryScene2_5";
        public const string STORY_SCENE_2_6 = "StoryScene2_6";
        public const string STORY_SCENE_2_7 = "StoryScene2_7";
        public const string STORY_SCENE_2_8 = "StoryScene2_8";

        /// <summary>
        /// Scene 3 has no steps 3 and 7.
        /// </summary>
        public const string STORY_SCENE_3_1  = "StoryScene3_1";
        public const string STORY_SCENE_3_2  = "StoryScene3_2";
        public const string STORY_SCENE_3_4  = "StoryScene3_4";
        public const string STORY_SCENE_3_5  = "StoryScene3_5";
        public const string STORY_SCENE_3_6  = "StoryScene3_6";
        public const string STORY_SCENE_3_8  = "StoryScene3_8";
        public const string STORY_SCENE_3_9  = "StoryScene3_9";
        public const string STORY_SCENE_3_10 = "StoryScene3_10";
        public const string STORY_SCENE_3_11 = "StoryScene3_11";
        public const string STORY_SCENE_3_12 = "StoryScene3_12";

        /// <summary>
        /// Scene 4 has only two steps.
        /// </summary>
        public const string STORY_SCENE_4_1    = "StoryScene4_1";
        public const string STORY_SCENE_4_2    = "StoryScene4_2";

        /// <summary>
        /// Scene 5 runs unbroken from 1 to 18, the longest sequence here.
        /// </summary>
        public const string STORY_SCENE_5_1  = "StoryScene5_1";
        public const string STORY_SCENE_5_2  = "StoryScene5_2";
        public const string STORY_SCENE_5_3  = "StoryScene5_3";
        public const string STORY_SCENE_5_4  = "StoryScene5_4";
        public const string STORY_SCENE_5_5  = "StoryScene5_5";
        public const string STORY_SCENE_5_6  = "StoryScene5_6";
        public const string STORY_SCENE_5_7  = "StoryScene5_7";
        public const string STORY_SCENE_5_8  = "StoryScene5_8";
        public const string STORY_SCENE_5_9  = "StoryScene5_9";
        public const string STORY_SCENE_5_10 = "StoryScene5_10";
        public const string STORY_SCENE_5_11 = "StoryScene5_11";
        public const string STORY_SCENE_5_12 = "StoryScene5_12";
        public const string STORY_SCENE_5_13 = "StoryScene5_13";
        public const string STORY_SCENE_5_14 = "StoryScene5_14";
        public const string STORY_SCENE_5_15 = "StoryScene5_15";
        public const string STORY_SCENE_5_16 = "StoryScene5_16";
        public const string STORY_SCENE_5_17 = "StoryScene5_17";
        public const string STORY_SCENE_5_18 = "StoryScene5_18";

        /// <summary>
        /// Scene 6 runs from 1 to 10 with no gaps.
        /// </summary>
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
    }

    public static class LoadingScreen
    {
        public const string LOADING_TEXT = "LOADING";

        /// <summary>
        /// TIP_TEMPLATE wraps text, so "abc" gives "Tip: abc"; TIP builds keys, so 4 gives "Tip4".
        /// </summary>
        public const string TIP_TEMPLATE = "Tip: {0}";

        public const string TIP = "Tip{0}";
    }

    public static class AssetBundles
    {
        /// <summary>
        /// Argument 2 gives "ContentLoadingText2".
        /// </summary>
        public const string CONTENT_LOADING_TEXT = "ContentLoadingText{0}";
    }

    public static class OpponentSelectionScreen
    {
        public const string ENEMIES_COUNT = "EnemiesCount";
    }

    /// <summary>
    /// A squad-empty key plus three levels each for PvP and PvE, with matching Easy, Average and
    /// Hard suffixes.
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
    /// Most nested classes hold a TITLE, TEXT and BUTTON triple with the same member names, so code
    /// must qualify them, for example ErrorMessages.NoConnection.TITLE.
    /// </summary>
    public static class ErrorMessages
    {
        public static class NoConnection
        {
            public const string TITLE = "NoConnectionTitle";

            public const string TEXT = "NoConnectionText";

            public const string BUTTON = "NoConnectionButton";
        }

        /// <summary>
        /// The warning values use Caption and Message, while the error popup below uses Title and
        /// Text.
        /// </summary>
        public static class CarrierDataWarningPopup
        {
            public const string TITLE = "CarrierDataWarningCaption";

            public const string TEXT = "CarrierDataWarningMessage";

            public const string BUTTON = "CarrierDataWarningButton";
        }

        public static class CarrierDataErrorPopup
        {
            public const string TITLE = "CarrierDataErrorTitle";

            public const string TEXT = "CarrierDataErrorText";

            public const string BUTTON = "CarrierDataErrorButton";
        }

        /// <summary>
        /// Three title, message and button triples for server responses, plus an email-client pair
        /// with no button.
        /// </summary>
        public static class OperationFilureHandler
        {
            public const string INTERNAL_SERVER_ERROR_TITLE = "InternalTitle";

            public const string INTERNAL_SERVER_ERROR_MESSAGE = "InternalText";

            public const string INTERNAL_SERVER_ERROR_BUTTON = "InternalButton";

            /// <summary>
            /// These values use the UpdateGame prefix rather than the constant's NEW_CLIENT
            /// wording.
            /// </summary>
            public const string NEW_CLIENT_AVAILABLE_TITLE = "UpdateGameTitle";

            public const string NEW_CLIENT_AVAILABLE_MESSAGE = "UpdateGameText";

            public const string NEW_CLIENT_AVAILABLE_BUTTON = "UpdateGameButton";

            /// <summary>
            /// These values use the ServiceUnavailable prefix.
            /// </summary>
            public const string SERVER_UNAVAILABLE_TITLE = "ServiceUnavailableTitle";

            public const string SERVER_UNAVAILABLE_MESSAGE = "ServiceUnavailableText";

            public const string SERVER_UNAVAILABLE_BUTTON = "ServiceUnavailableButton";

            public const string EMAIL_CLIENT_NOT_SETUP_TITLE = "EmailClientNotSetUpTitle";

            public const string EMAIL_CLIENT_NOT_SETUP_MESSAGE = "EmailClientNotSetUp";
        }
    }
}
