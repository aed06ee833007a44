/*
 * Answers rule questions about soldiers, skills, the army, the military base, ranks, the shop, ads
 * and social groups, all from the ClientConfig held in Game.GameConfigurationStorage. Most members
 * forward to configuration helper objects (SoldierConfigurationBase, SkillConfigurationBase,
 * ArmyConfigurationBase, AdConfigurationBase), which are built fresh around the current
 * configuration on each access. The rest search the configuration's lists directly with LINQ. Some
 * methods build on others here; for example, soldier data creation uses the level, grade and
 * points lookups, and each new Skill gets this provider passed in. The class holds no state of its
 * own apart from a static table of skill grade colour codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;
using UnityEngine;

/// <summary>
/// Answers the client's questions about the game's rules from the configuration the server sent
/// (the ClientConfig kept in Game.GameConfigurationStorage). It reads the configuration on every
/// call, so a provider made before the configuration arrived answers from it once it has.
/// </summary>
public class GameConfigProvider : ISoldierConfiguration, ISkillConfiguration, IMilitaryBaseConfiguration
{
    /// <summary>
    /// Hex RGB codes for each skill grade, read by GetSkillBackgroundColorCode and turned into
    /// colours by GetSkillColor; a grade missing from this table makes those lookups throw.
    /// </summary>
    private static readonly Dictionary<SkillGrade, string> SkillGradeColorCodes = new Dictionary<SkillGrade, string>
    {
        { SkillGrade.Common, "FFFFFF" },
        { SkillGrade.Uncommon, "4CAF50" },
        { SkillGrade.Rare, "2196F3" },
        { SkillGrade.Epic, "9C27B0" },
        { SkillGrade.Legendary, "FF9800" }
    };

    /// <summary>
    /// Null until the first configuration has been stored. Only GetGroupsToJoin checks for that, so
    /// every other member needs the configuration to be present.
    /// </summary>
    private ClientConfig Config
    {
        get { return GameContext.Game.GameConfigurationStorage.Entity; }
    }

    /// <summary>
    /// A new wrapper on every access, so it always reflects the configuration stored at that
    /// moment, at the cost of one allocation per call.
    /// </summary>
    private SoldierConfigurationBase SoldierConfiguration
    {
        get { return new SoldierConfigurationBase(Config); }
    }

    private SkillConfigurationBase SkillConfiguration
    {
        get { return new SkillConfigurationBase(Config); }
    }

    private ArmyConfigurationBase ArmyConfiguration
    {
        get { return new ArmyConfigurationBase(Config); }
    }

    /// <summary>
    /// Flattens every room's improvements into one sequence, so improvement lookups by name search
    /// all rooms and need no room to be given.
    /// </summary>
    private IEnumerable<RoomImprovementConfig> ImprovementConfigs
    {
        get { return Config.MilitaryBaseConfig.Rooms.SelectMany(room => room.ImprovementsConfig); }
    }

    public GenomeConfig GenomeConfig
    {
        get { return Config.GenomeConfig; }
    }

    public RecruitingFieldConfig RecruitingFieldConfig
    {
        get { return Config.RecruitingFieldConfig; }
    }

    public AttackSkillConfig AttackSkillConfig
    {
        get { return Config.GameConfig.AttackSkillConfig; }
    }

    public int NewSkillPrice
    {
        get { return SoldierConfiguration.NewSkillPrice; }
    }

    public int MaxSoldierLevel
    {
        // Max throws on an empty level list, so the configuration must list at least one soldier
        // level.
        get { return Config.SoldierLevelsConfig.Max(item => item.Level); }
    }

    /// <summary>
    /// The store page the client is installed from.
    /// </summary>
    public string StoreLink
    {
        get { return Config.Links.GooglePlayStore; }
    }

    /// <summary>
    /// Explicit interface members, reachable only through an ISkillConfigurationBase reference, not
    /// through a GameConfigProvider variable.
    /// </summary>
    int ISkillConfigurationBase.MaxLevel
    {
        get { return SkillConfiguration.MaxLevel; }
    }

    int ISkillConfigurationBase.MaxPoints
    {
        get { return SkillConfiguration.MaxPoints; }
    }

    // Soldiers

    public int GetLevel(int experience)
    {
        return SoldierConfiguration.GetLevel(experience);
    }

    public int GetMaxHealth(int healthPoints)
    {
        return SoldierConfiguration.GetMaxHealth(healthPoints);
    }

    public int GetExperience(int soldierLevel)
    {
        return SoldierConfiguration.GetExperience(soldierLevel);
    }

    public int GetMaxTrainingNumber(int soldierLevel)
    {
        return SoldierConfiguration.GetMaxTrainingNumber(soldierLevel);
    }

    public int GetMaxLevelForGrade(SoldierGrade soldierGrade)
    {
        return SoldierConfiguration.GetMaxLevelForGrade(soldierGrade);
    }

    public bool IsGradeUpAvailable(SoldierGrade soldierGrade)
    {
        return SoldierConfiguration.IsGradeUpAvailable(soldierGrade);
    }

    public Money GetGradeUpPrice(SoldierGrade soldierGrade)
    {
        return SoldierConfiguration.GetGradeUpPrice(soldierGrade);
    }

    public bool CanAssignSkill(SoldierClass soldierClass, int soldierLevel, SkillName skillName)
    {
        return SoldierConfiguration.CanAssignSkill(soldierClass, soldierLevel, skillName);
    }

    public IDictionary<BaseParameter, int> GetBaseParameters(SoldierClass soldierClass, SoldierGrade soldierGrade, int soldierLevel)
    {
        return SoldierConfiguration.GetBaseParameters(soldierClass, soldierGrade, soldierLevel);
    }

    public IDictionary<BaseParameter, int> GetTrainingParametersDistribution(SoldierClass soldierClass)
    {
        return SoldierConfiguration.GetTrainingParametersDistribution(soldierClass);
    }

    public SoldierProfile GenerateLegendarySoldierProfile(SoldierClass legendaryClass, int maxSoldierLevel, int maxTrainingNumber)
    {
        return SoldierConfiguration.GenerateLegendarySoldierProfile(legendaryClass, maxSoldierLevel, maxTrainingNumber);
    }

    public Money GetSoldierRecruitPrice(SoldierGrade grade, int level, int trainingsCount, int dayIncomeCash)
    {
        return SoldierConfiguration.GetSoldierRecruitPrice(grade, level, trainingsCount, dayIncomeCash);
    }

    public Money GetSoldierSellRefund(SoldierGrade grade, int level, int trainingsCount, int dayIncomeCash)
    {
        return SoldierConfiguration.GetSoldierSellRefund(grade, level, trainingsCount, dayIncomeCash);
    }

    /// <summary>
    /// The lowest soldier level whose active skill limit includes the slot.
    /// </summary>
    public int GetActiveSkillSlotUnlockLevel(int slotIndex)
    {
        // Levels are sorted first so the lowest match wins. With limits 1 at level 1, 2 at level 5
        // and 3 at level 10, slot index 1 needs a limit above 1, which gives level 5. First throws
        // when no level has enough slots.
        return Config.SoldierLevelsConfig
            .OrderBy(item => item.Level)
            .First(item => item.ActiveSkillsLimit > slotIndex)
            .Level;
    }

    /// <summary>
    /// The rookie as the soldier it becomes, priced for recruitment.
    /// </summary>
    public SoldierRecruitmentData GetSoldierCreationData(Rookie soldierProfile, int freeTrainingResetsCount, int dayIncomeCash)
    {
        // The level is derived from the profile's experience rather than taken from the profile,
        // and the price is based on that derived level together with the initial grade and
        // training count.
        var data = CreateSoldierData(soldierProfile.InitialProfile, freeTrainingResetsCount);
        var stats = soldierProfile.InitialProfile.InitialStats;
        return new SoldierRecruitmentData(data, GetSoldierRecruitPrice(stats.Grade, data.Level, stats.TrainingsCount, dayIncomeCash));
    }

    /// <summary>
    /// A rookie bought through its in-app product costs no in-game money.
    /// </summary>
    public InAppPurchaseSoldierRecruitmentData GetInAppPurchaseSoldierRecruitmentData(Rookie rookie, int freeTrainingResetsCount, int dayIncomeCash, LegendaryRookieProduct legendaryRookieProduct)
    {
        // The price comes only from the product's InGameCurrency part, not from the recruitment
        // price formula that GetSoldierCreationData uses.
        return new InAppPurchaseSoldierRecruitmentData(CreateSoldierData(rookie.InitialProfile, freeTrainingResetsCount), legendaryRookieProduct.Price.InGameCurrency);
    }

    /// <summary>
    /// A legendary soldier of the class as the configuration generates it for an army whose best
    /// soldier has the level and trainings given.
    /// </summary>
    public AbstractSoldierData GetSoldierData(SoldierClass soldierClass, int maxSoldierLevel, int maxSoldierTrainingsCount)
    {
        // The generated soldier starts with no free training resets and is handed out as an
        // AbstractSoldierData.
        return CreateSoldierData(GenerateLegendarySoldierProfile(soldierClass, maxSoldierLevel, maxSoldierTrainingsCount), 0).ToAbstractSoldier();
    }

    public int GetTrainingPointAvailable(int trainingNumber)
    {
        // First throws if the training number is not configured, so callers must stay within the
        // configured training numbers.
        return Config.TrainingNumbersConfig.First(item => item.Number == trainingNumber).TrainingPoints;
    }

    /// <summary>
    /// A soldier made from a profile: its initial skills in its first active slots.
    /// </summary>
    private SoldierData CreateSoldierData(SoldierProfile profile, int freeTrainingResetsCount)
    {
        // Each initial skill goes into the active slot numbered by its position in InitialSkills,
        // unlocked, with grade and points derived from its listed level. Two initial skills
        // therefore fill slots 0 and 1.
        var stats = profile.InitialStats;
        return new SoldierData
        {
            FullName = profile.FullName,
            Class = profile.Class,
            Genome = profile.Genome,
            Grade = stats.Grade,
            Level = GetLevel(stats.Experience),
            Experience = stats.Experience,
            Attack = stats.Attack,
            Defense = stats.Defense,
            Accuracy = stats.Accuracy,
            HealthPoints = stats.HealthPoints,
            FreeTrainingResetsCount = freeTrainingResetsCount,
            SkillSlots = stats.InitialSkills
                .Select((item, index) => (SkillSlot)new ActiveSkillSlot(index, new Skill(new SkillData { Name = item.Skill, Grade = GetGrade(item.Level), Value = GetPoints(item.Level) }, this), SlotState.Unlocked))
                .ToList()
        };
    }

    // Army

    public TimeSpan GetSoldierGradeUpTime(SoldierGrade soldierGrade)
    {
        return ArmyConfiguration.GetSoldierGradeUpTime(soldierGrade);
    }

    /// <summary>
    /// The gold it costs to finish a running evolution at once.
    /// </summary>
    public Price GetTimerPriceToComplete(TimeSpan remainingTime)
    {
        // Evolution asks for this with TimeSpan.Zero once its timer is no longer running, so the
        // result for zero time is what an inactive evolution shows.
        return Price.FromMoney(ArmyConfiguration.GetEvolutionCompletePrice(remainingTime));
    }

    public int GetArsenalExtraSlotsCount()
    {
        return ArmyConfiguration.ArsenalExtraSlotsCount;
    }

    public Money GetArsenalExtraSlotsPrice()
    {
        return ArmyConfiguration.ArsenalExtraSlotsPrice;
    }

    // Skills

    public int GetLevel(SkillGrade skillGrade, int skillPoints)
    {
        return SkillConfiguration.GetLevel(skillGrade, skillPoints);
    }

    public int GetMinLevelForGrade(SkillGrade skillGrade)
    {
        return SkillConfiguration.GetMinLevelForGrade(skillGrade);
    }

    public int GetMaxLevelForGrade(SkillGrade skillGrade)
    {
        return SkillConfiguration.GetMaxLevelForGrade(skillGrade);
    }

    public SkillGrade GetGrade(int skillLevel)
    {
        return SkillConfiguration.GetGrade(skillLevel);
    }

    public int GetPoints(int skillLevel)
    {
        return SkillConfiguration.GetPoints(skillLevel);
    }

    public int GetMinPointsForGrade(SkillGrade skillGrade)
    {
        return SkillConfiguration.GetMinPointsForGrade(skillGrade);
    }

    public int GetMaxPointsForGrade(SkillGrade skillGrade)
    {
        return SkillConfiguration.GetMaxPointsForGrade(skillGrade);
    }

    public int GetPointsRequiredForNextLevel(SkillGrade skillGrade, int skillPoints)
    {
        return SkillConfiguration.GetPointsRequiredForNextLevel(skillGrade, skillPoints);
    }

    public int GetSellPrice(SkillGrade skillGrade, int skillPoints)
    {
        return SkillConfiguration.GetSellPrice(skillGrade, skillPoints);
    }

    public int GetLevelUpPrice(SkillGrade skillGrade, int skillPoints)
    {
        return SkillConfiguration.GetLevelUpPrice(skillGrade, skillPoints);
    }

    public Money GetGradeUpPrice(SkillGrade skillGrade)
    {
        return SkillConfiguration.GetGradeUpPrice(skillGrade);
    }

    public TimeSpan GetGradeUpTime(SkillGrade skillGrade)
    {
        return SkillConfiguration.GetGradeUpTime(skillGrade);
    }

    /// <summary>
    /// The highest grade whose points range starts at or below the points given.
    /// </summary>
    public SkillGrade GetMaxGradeForPoints(int skillPoints)
    {
        // Starts at Common, so Common is returned even when the points fall below Common's own
        // minimum.
        var grade = SkillGrade.Common;
        foreach (SkillGrade candidate in Enum.GetValues(typeof(SkillGrade)))
        {
            // Relies on the enum values rising with rarity. With invented minimums of Uncommon 100
            // and Rare 300, 150 points keep Uncommon and skip Rare.
            if (GetMinPointsForGrade(candidate) <= skillPoints && candidate > grade)
            {
                grade = candidate;
            }
        }

        return grade;
    }

    /// <summary>
    /// The level counted from the first level of the grade: the grade's first level is 1.
    /// </summary>
    public int GetLevelInGrade(SkillGrade grade, int skillPoints)
    {
        // With the skill at overall level 7 and the grade starting at level 5, the result is 7 - 5
        // + 1 = 3.
        return GetLevel(grade, skillPoints) - GetMinLevelForGrade(grade) + 1;
    }

    public string GetSkillBackgroundSpriteName(SkillGrade skillRarity)
    {
        // Epic, for example, gives "skill_bg_epic".
        return "skill_bg_" + skillRarity.ToString().ToLowerInvariant();
    }

    public string GetSkillBackgroundColorCode(SkillGrade skillRarity)
    {
        return SkillGradeColorCodes[skillRarity];
    }

    public Color GetSkillColor(SkillGrade grade)
    {
        // The six hex digits are parsed base 16 and split into three bytes, each scaled to 0–1; an
        // invented "102030" gives red 0x10/255, green 0x20/255 and blue 0x30/255. Alpha keeps
        // Color's three-argument default.
        int code = Convert.ToInt32(GetSkillBackgroundColorCode(grade), 16);
        return new Color(((code >> 16) & 0xFF) / 255f, ((code >> 8) & 0xFF) / 255f, (code & 0xFF) / 255f);
    }

    /// <summary>
    /// The background sprite of the grade the soldier classes' skill lists give the skill; Common
    /// when no class lists it.
    /// </summary>
    public string GetSkillBackgroundColor(SkillName skill)
    {
        // The classes are searched in configured order, so if two classes list the skill with
        // different grades, the first class listing it decides.
        var drop = Config.SoldierClassesConfig.SelectMany(item => item.AvailableSkills).FirstOrDefault(item => item.Skill == skill);
        return GetSkillBackgroundSpriteName(drop != null ? drop.Grade : SkillGrade.Common);
    }

    public SkillPresentationConfig GetSkillPresentationConfig(SkillName skillName)
    {
        return Config.SkillsPresentationConfig.First(item => item.Skill == skillName);
    }

    /// <summary>
    /// The skill's presentation, in the form the skill info views read.
    /// </summary>
    public SkillConfig GetSkillConfigByName(SkillName skillName)
    {
        // First throws for a skill that has no presentation entry.
        var presentation = GetSkillPresentationConfig(skillName);
        return new SkillConfig(presentation.LevelsConfig, presentation.ImprovementsConfig)
        {
            Skill = presentation.Skill,
            Name = presentation.Name,
            HasDamage = presentation.HasDamage,
            HasRange = presentation.HasRange,
            HasAmmo = presentation.HasAmmo,
            HasAccuracy = presentation.HasAccuracy
        };
    }

    /// <summary>
    /// The skill points a paid repair costs: as many as the skill's next level up.
    /// </summary>
    public int GetMasterRepairCost(Skill skill)
    {
        // skill.Weight is passed as the skill's points when the level up price is looked up.
        return GetLevelUpPrice(skill.Grade, skill.Weight);
    }

    // Military base

    public IList<RoomImprovementConfig> GetRoomImprovementConfigs(RoomName roomName)
    {
        var room = Config.MilitaryBaseConfig.GetRoomConfig(roomName);
        // An unknown room gives a new empty list instead of null, so callers can iterate it
        // without a check.
        return room != null ? room.ImprovementsConfig : (IList<RoomImprovementConfig>)new List<RoomImprovementConfig>();
    }

    public RoomImprovementConfig GetRoomImprovementConfig(RoomImprovementName improvementName)
    {
        return ImprovementConfigs.First(item => item.Name == improvementName);
    }

    public ImprovementUpgadeRequirement GetUpgradeToLevelRequirement(RoomImprovementName improvementName, int improvementLevel)
    {
        var config = GetRoomImprovementConfig(improvementName);
        // Pairs the improvement needed to reach the level with the level that improvement must
        // have; both come from the same improvement's config.
        return new ImprovementUpgadeRequirement(config.GetImprovementRequiredForUpgrade(improvementLevel), config.GetImprovementLevelRequiredForUpgrade(improvementLevel));
    }

    public int GetImprovementMaxLevel(RoomImprovementName improvementName)
    {
        return GetRoomImprovementConfig(improvementName).MaxLevel;
    }

    public int GetImprovementInitialLevel(RoomImprovementName improvementName)
    {
        return GetRoomImprovementConfig(improvementName).InitialLevel;
    }

    public Money GetImprovementUpgradeCost(RoomImprovementName improvementName, int level)
    {
        return GetRoomImprovementConfig(improvementName).GetUpgradeCost(level);
    }

    public double GetImprovementParameter(RoomImprovementName improvementName, RoomImprovementParameterName roomImprovementParameterName, int level)
    {
        return GetRoomImprovementConfig(improvementName).GetParameter(level, roomImprovementParameterName);
    }

    public bool GetImprovementVisibleState(RoomImprovementName improvementId)
    {
        return GetRoomImprovementConfig(improvementId).IsVisible;
    }

    /// <summary>
    /// Read from the "Rooms" translations, under the keys the room upgrade views use.
    /// </summary>
    public string GetImprovementDisplayName(RoomName room, RoomImprovementName improvementName)
    {
        // The key uses the improvement's numeric enum value, so value 3 reads
        // "Improvement3DisplayName".
        return Loc.GetTranslation("Rooms", string.Format("Improvement{0}DisplayName", (int)improvementName));
    }

    public string GetImprovementDescription(RoomName room, RoomImprovementName improvementName, int level)
    {
        // With value 3 and level 2 the key is "Improvement3Description2", so each level needs its
        // own translation.
        return Loc.GetTranslation("Rooms", string.Format("Improvement{0}Description{1}", (int)improvementName, level));
    }

    // Campaign

    /// <summary>
    /// The configuration names no cutscene for any mission, so this is null.
    /// </summary>
    public string GetCampaignCutsceneId(string missionId)
    {
        return null;
    }

    // Player

    /// <summary>
    /// The highest rank whose game rating the player has reached.
    /// </summary>
    public PlayerRank GetPlayerRank(int gameRating)
    {
        // Sorted by rating so the last rank at or below the rating is the highest reached. With
        // thresholds 0, 100 and 500, a rating of 250 gives the rank at 100.
        var rank = Config.RanksConfig
            .OrderBy(item => item.GameRating)
            .LastOrDefault(item => item.GameRating <= gameRating);
        // A rating below every threshold, or an empty rank list, falls back to Private.
        return rank != null ? rank.Rank : PlayerRank.Private;
    }

    // Shop

    public bool IsPurchaseExists(string purchaseId)
    {
        return Config.Purchases.Any(item => item.ProductId == purchaseId);
    }

    public InAppPurchase GetPurchase(string purchaseId)
    {
        // First throws for an unknown id, so check with IsPurchaseExists when the id may be
        // absent.
        return Config.Purchases.First(item => item.ProductId == purchaseId);
    }

    public string[] GetPurchasesIds()
    {
        return Config.Purchases.Select(item => item.ProductId).ToArray();
    }

    public ResourceProduct GetShopProduct(string productId)
    {
        // Unlike GetPurchase, an unknown id gives null rather than throwing.
        return Config.ResourceProducts.FirstOrDefault(item => item.Id == productId);
    }

    public IList<ResourceProduct> GetShopProducts()
    {
        return Config.ResourceProducts;
    }

    public object GetProductContent(ResourceProduct product, int dayIncomeCash)
    {
        // The content provider takes the basic prices and the day income, so content that scales
        // with income changes as the player's income changes.
        return product.GetContent(new DefaultResourceProductContentProvider(Config.BasicPricesConfig, dayIncomeCash));
    }

    /// <summary>
    /// What buying the amount of a resource costs, in gold.
    /// </summary>
    public Money GetResourcePrice(PlayerResourceType resourceType, int amount, int dayIncomeCash)
    {
        var prices = Config.BasicPricesConfig;
        switch (resourceType)
        {
            case PlayerResourceType.Cash:
                return new Money(prices.GetCashPriceInGold(amount, dayIncomeCash), 0);
            case PlayerResourceType.SkillPoints:
                return new Money(prices.GetSkillPointsPriceInGold(amount), 0);
            default:
                // Any other resource type is priced at its own amount, e.g. 50 of it gives
                // Money(50, 0).
                return new Money(amount, 0);
        }
    }

    public IEnumerable<VipSubscriptionConfig> GetVipSubscriptionConfigs()
    {
        return Config.VipSubscriptionsConfig;
    }

    // Ads

    /// <summary>
    /// The most gold a watched shop video gives.
    /// </summary>
    public int GetShopGoldReward()
    {
        // A new AdConfigurationBase is built per call over the current configuration.
        return new AdConfigurationBase(Config).GoldRewardMax;
    }

    // Social

    /// <summary>
    /// The VK group ids the player is offered to join, in the configured order; none before the
    /// first configuration has arrived (a VK sign-in on a new device comes before it).
    /// </summary>
    public IList<string> GetGroupsToJoin()
    {
        // The empty list is new on each call, so changing it does not affect later calls.
        return Config != null ? Config.SocialConfig.VkGroupsToJoin : new List<string>();
    }

    public string GetVkGamesGroupId()
    {
        // Indexing throws when fewer groups are configured, including when the empty list before
        // the first configuration is returned; the troops group below needs at least two.
        return GetGroupsToJoin()[0];
    }

    public string GetVkTroopsGroupId()
    {
        return GetGroupsToJoin()[1];
    }

    public Money GetJoinSocialGroupReward()
    {
        // Unlike GetGroupsToJoin there is no null check, so this needs the configuration to have
        // arrived.
        return Config.SocialConfig.GroupJoinReward;
    }
}
