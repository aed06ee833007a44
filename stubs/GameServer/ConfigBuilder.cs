// Stand-in for the game's server: the ClientConfig it sends, built in code in its plainest working form.
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

namespace Server
{
    /// <summary>
    /// Builds a configuration that the 003 readers (SoldierConfigurationBase, SkillConfigurationBase,
    /// ArmyConfigurationBase, ChestConfigurationBase, AdConfigurationBase, RecruitingFieldConfigurationBase) can
    /// answer from for everything a player of this server has: soldier levels 1-10 of three classes, skill levels
    /// 1-15 (three per grade), the four rooms, ranks, prices, chests, ads and social rewards, one campaign and one
    /// daily boss (their missions are <see cref="BuildMissions"/>), and three tutorial parts. Offers and legendary
    /// soldiers are left empty.
    /// </summary>
    public static class ConfigBuilder
    {
        public const string Version = "1";

        public const int SkillLevelsPerGrade = 3;

        /// <summary>
        /// The classes of the starting army and of the rookies.
        /// </summary>
        public static readonly SoldierClass[] Classes = { SoldierClass.Machinegunner, SoldierClass.Doctor, SoldierClass.Rocketeer };

        private static readonly SkillName[] Weapons =
        {
            SkillName.WeaponMinigun1, SkillName.WeaponMinigun2, SkillName.WeaponArmyGun,
            SkillName.WeaponAssaultRifle1, SkillName.WeaponRocketLauncher1, SkillName.WeaponRocketLauncher2
        };

        private static readonly SkillName[] Abilities = { SkillName.KeenEye, SkillName.ThickForehead1, SkillName.Regeneration1 };

        public static ClientConfig Build()
        {
            var config = new ClientConfig
            {
                Version = Version,
                GameConfig = new GameConfig
                {
                    SkillPointsToBuySkill = 100,
                    BattleReportsLimit = 20,
                    HealthBaseValue = 100,
                    HealthFactor = 5,
                    TrainingSpeedUpFactor = 2,
                    SteroidTrainingDurationFactor = 2,
                    AttackSkillConfig = new AttackSkillConfig { MaxDamage = 100, MaxRange = 10, MaxAmmo = 30, MaxHitChance = 100, IndicatorMaxValue = 10 },
                    ProjectLaunchDate = new DateTime(2015, 1, 1, 0, 0, 0, DateTimeKind.Utc)
                },
                GenomeConfig = new GenomeConfig { HatsCount = 4, FacesCount = 8 },
                ArmyConfig = new ArmyConfig
                {
                    FightingSquadLimit = 5,
                    ArsenalExtraSlotsCount = 4,
                    ArsenalExtraSlotsPrice = new Money(20, 0),
                    FreeTrainingResetsCount = 1
                },
                RecruitingFieldConfig = BuildRecruitingField(),
                MilitaryBaseConfig = BuildMilitaryBase(),
                Links = new LinksConfig
                {
                    AppStore = "https://example.org/appstore",
                    GooglePlayStore = "https://example.org/googleplay",
                    AmazonStore = "https://example.org/amazon",
                    Facebook = "https://example.org/facebook",
                    Twitter = "https://example.org/twitter",
                    VKontakte = "https://example.org/vk",
                    Feedback = "https://example.org/feedback"
                },
                BasicPricesConfig = BuildBasicPrices(),
                SocialConfig = BuildSocial(),
                BossMissionConfig = new BossMissionConfig
                {
                    MissionsLimit = 3,
                    MissionLevelRandomMin = 1,
                    MissionLevelRandomMax = 3,
                    MissionDuration = TimeSpan.FromDays(1),
                    WonAttacksFindCondition = 3
                },
                ChestProvidersConfig = BuildChestProviders(),
                ShopProductsPresentationConfig = new ShopProductsPresentationConfig(),
                AdConfig = BuildAds(),
                DailyBossMissionsConfig = new DailyBossMissionsConfig { RequiredRatingForUnlockNextStage = 3 }
            };

            AddSoldiers(config);
            AddSkills(config);
            AddRanks(config);
            AddShop(config);
            AddChests(config);
            AddTutorial(config);
            AddMissions(config);

            foreach (var wound in new[] { WoundName.Scratch, WoundName.Light, WoundName.Medium, WoundName.Serious, WoundName.Critical })
            {
                config.HealingTimesConfig.Add(new HealingTimeConfig { WoundName = wound, HealingTimeBase = TimeSpan.FromMinutes(5 * (int)wound * (int)wound) });
            }

            return config;
        }

        /// <summary>
        /// The missions of each kind, by the kind's name in the battle URLs ("campaign", "farm", "boss", "dailyboss",
        /// "ladder", "vipcampaign"; the "vip" URLs fight the VIP campaign's missions too). A level n mission rewards 100n cash and 10n skill points; each entry of its
        /// Enemies is one wave of two level n Common soldiers of a class.
        /// </summary>
        public static IDictionary<string, MissionSummaryDTO[]> BuildMissions(ClientConfig config)
        {
            return new Dictionary<string, MissionSummaryDTO[]>
            {
                { "campaign", new[] { Mission(config, "campaign-1", 1, SoldierClass.Machinegunner, SoldierClass.Rocketeer), Mission(config, "campaign-2", 2, SoldierClass.Doctor) } },
                { "farm", new[] { Mission(config, "farm-1", 1, SoldierClass.Doctor) } },
                { "boss", new[] { Mission(config, "boss-1", 3, SoldierClass.Rocketeer) } },
                { "dailyboss", new[] { Mission(config, "dailyboss-0", 2, SoldierClass.Machinegunner), Mission(config, "dailyboss-1", 3, SoldierClass.Machinegunner) } },
                { "ladder", new[] { Mission(config, "ladder-1", 2, SoldierClass.Doctor) } },
                { "vipcampaign", new[] { Mission(config, "vipcampaign-1", 2, SoldierClass.Rocketeer), Mission(config, "vipcampaign-2", 2, SoldierClass.Machinegunner) } }
            };
        }

        /// <summary>
        /// One campaign of one stage with the "campaign" missions, and one daily boss whose stages are the
        /// "dailyboss" missions.
        /// </summary>
        private static void AddMissions(ClientConfig config)
        {
            var stage = new CampaignStageConfig { StageIndex = 0 };
            stage.Missions.Add("campaign-1");
            stage.Missions.Add("campaign-2");
            stage.Reward.Add(ChestQuality.Basic);
            var campaign = new CampaignConfig { Version = 1, CampaignId = "campaign", Name = "Campaign" };
            campaign.StagesConfig.Add(stage);
            config.CampaignsConfig.Add(campaign);

            var dailyBoss = new DailyBossOpponentConfig { BossId = "dailyboss", Duration = TimeSpan.FromDays(1) };
            dailyBoss.StagesConfig.Add(new DailyBossStageConfig { StageIndex = 0, MissionId = "dailyboss-0" });
            dailyBoss.StagesConfig.Add(new DailyBossStageConfig { StageIndex = 1, MissionId = "dailyboss-1" });
            config.DailyBossMissionsConfig.OpponentsConfig.Add(dailyBoss);
        }

        private static MissionSummaryDTO Mission(ClientConfig config, string id, int level, params SoldierClass[] waves)
        {
            var soldiers = new SoldierConfigurationBase(config);
            return new MissionSummaryDTO
            {
                Id = id,
                Name = id,
                Level = level,
                Reward = new PlayerReward { Money = new Money(0, 100 * level), SkillPoints = 10 * level },
                Enemies = waves.Select(soldierClass => new MissionEnemySummaryDTO
                {
                    Count = 2,
                    Enemy = PlayerFactory.CreateSoldier(0, soldiers.CreateSoldierProfile(soldierClass, SoldierGrade.Common, Genome.CreateDefault(), new FullName(soldierClass.ToString()), level, 0), config)
                }).ToArray()
            };
        }

        private static void AddSoldiers(ClientConfig config)
        {
            int[] experience = { 0, 100, 250, 450, 700, 1000, 1400, 1900, 2500, 3200 };
            for (int level = 1; level <= experience.Length; level++)
            {
                config.SoldierLevelsConfig.Add(new SoldierLevelConfig
                {
                    Level = level,
                    ExperienceRequired = experience[level - 1],
                    ActiveSkillsLimit = level < 3 ? 1 : level < 6 ? 2 : 3,
                    HealingFactor = 1 + 0.1 * (level - 1),
                    MaxTrainingNumber = level,
                    RecruitPriceReal = level
                });
            }

            for (int number = 0; number <= experience.Length; number++)
            {
                config.TrainingNumbersConfig.Add(new TrainingNumberConfig
                {
                    Number = number,
                    PriceVirtual = 200 * (number + 1),
                    Duration = TimeSpan.FromMinutes(10 * (number + 1)),
                    TrainingPoints = 3,
                    ResetPriceReal = number + 1,
                    RecruitPriceReal = number
                });
            }

            foreach (SoldierGrade grade in Enum.GetValues(typeof(SoldierGrade)))
            {
                int step = (int)grade;
                config.SoldierGradesConfig.Add(new SoldierGradeConfig
                {
                    Grade = grade,
                    MaxLevel = Math.Min(4 + 2 * step, experience.Length),
                    CanGradeUp = grade != SoldierGrade.Legendary,
                    GradeUpPriceReal = grade == SoldierGrade.Legendary ? 0 : 10 * (step + 1),
                    GradeUpTime = grade == SoldierGrade.Legendary ? TimeSpan.Zero : TimeSpan.FromHours(step + 1),
                    RecruitPriceReal = 2 * step + 1
                });
            }

            AddClass(config, SoldierClass.Machinegunner, new[] { 6, 4, 3, 5 }, SkillName.WeaponMinigun1, SkillName.WeaponMinigun2, SkillName.ThickForehead1);
            AddClass(config, SoldierClass.Doctor, new[] { 3, 4, 5, 6 }, SkillName.WeaponArmyGun, SkillName.WeaponAssaultRifle1, SkillName.Regeneration1);
            AddClass(config, SoldierClass.Rocketeer, new[] { 7, 3, 4, 4 }, SkillName.WeaponRocketLauncher1, SkillName.WeaponRocketLauncher2, SkillName.KeenEye);
        }

        /// <summary>
        /// A class with per-level base values of Attack, Defense, Accuracy and HealthPoints, its first weapon as the
        /// initial skill, a second weapon from level 3 and an ability from level 2.
        /// </summary>
        private static void AddClass(ClientConfig config, SoldierClass soldierClass, int[] baseValues, SkillName weapon, SkillName secondWeapon, SkillName ability)
        {
            BaseParameter[] parameters = { BaseParameter.Attack, BaseParameter.Defense, BaseParameter.Accuracy, BaseParameter.HealthPoints };
            var classConfig = new SoldierClassConfig
            {
                SoldierClass = soldierClass,
                RewardBonus = new ResourceBonusConfig(),
                ExperienceRewardFactor = 1
            };
            classConfig.InitialSkills.Add(new InitialSkillConfig { Skill = weapon, Level = 1 });
            classConfig.AvailableSkills.Add(new SkillDropConfig { Skill = weapon, Grade = SkillGrade.Common, DropWeight = 10, SoldierLevelRequired = 1 });
            classConfig.AvailableSkills.Add(new SkillDropConfig { Skill = ability, Grade = SkillGrade.Common, DropWeight = 5, SoldierLevelRequired = 2 });
            classConfig.AvailableSkills.Add(new SkillDropConfig { Skill = secondWeapon, Grade = SkillGrade.Uncommon, DropWeight = 3, SoldierLevelRequired = 3 });
            for (int i = 0; i < parameters.Length; i++)
            {
                classConfig.BaseParameters.Add(new BaseParameterValueConfig { BaseParameter = parameters[i], Value = baseValues[i] });
                classConfig.TrainingParametersDistribution.Add(new BaseParameterValueConfig { BaseParameter = parameters[i], Value = 1 + baseValues[i] / 4 });
            }

            config.SoldierClassesConfig.Add(classConfig);

            foreach (SoldierGrade grade in Enum.GetValues(typeof(SoldierGrade)))
            {
                var impact = new SoldierGradeImpactConfig { SoldierClass = soldierClass, Grade = grade };
                foreach (var parameter in parameters)
                {
                    impact.BaseParametersImpact.Add(new BaseParameterValueConfig { BaseParameter = parameter, Value = 2 * (int)grade });
                }

                config.SoldierGradeImpactsConfig.Add(impact);
            }
        }

        private static void AddSkills(ClientConfig config)
        {
            foreach (SkillGrade grade in Enum.GetValues(typeof(SkillGrade)))
            {
                int step = (int)grade;
                for (int i = 1; i <= SkillLevelsPerGrade; i++)
                {
                    int level = step * SkillLevelsPerGrade + i;
                    config.SkillLevelsConfig.Add(new SkillLevelConfig { Level = level, Grade = grade, Points = 100 * (level - 1), SellingPriceFactor = 0.5 });
                }

                config.SkillGradesConfig.Add(new SkillGradeConfig
                {
                    Grade = grade,
                    LevelUpPriceFactor = 1 + 0.5 * step,
                    GradeUpPriceReal = 10 * (step + 1),
                    GradeUpTime = TimeSpan.FromHours(step + 1)
                });
            }

            int maxLevel = config.SkillLevelsConfig.Last().Level;
            foreach (var skill in Weapons.Concat(Abilities))
            {
                bool isWeapon = Weapons.Contains(skill);
                var presentation = new SkillPresentationConfig { Skill = skill, Name = skill.ToString(), HasDamage = isWeapon, HasRange = isWeapon, HasAmmo = isWeapon, HasAccuracy = isWeapon };
                for (int level = 1; level <= maxLevel; level++)
                {
                    presentation.LevelsConfig.Add(new SkillLevelPresentationConfig
                    {
                        Level = level,
                        WeaponStats = isWeapon ? new WeaponStatsConfig { Damage = 10 + 5 * level, Range = 3 + level / 5, Accuracy = 50 + 2 * level, Ammo = 6 + level / 3 } : null
                    });
                }

                config.SkillsPresentationConfig.Add(presentation);
            }
        }

        private static void AddRanks(ClientConfig config)
        {
            int[] ratings = { 0, 50, 150, 300, 500, 800, 1200, 1700, 2300, 3000, 4000 };
            foreach (PlayerRank rank in Enum.GetValues(typeof(PlayerRank)))
            {
                int step = (int)rank;
                config.RanksConfig.Add(new RankConfig
                {
                    Rank = rank,
                    DisplayName = rank.ToString(),
                    GameRating = ratings[step - 1],
                    MoneyRewardBase = new Money(0, 100 * step),
                    AttackerGameRatingWin = 20,
                    AttackerGameRatingLost = -10,
                    DefenderGameRatingWin = 10,
                    DefenderGameRatingLost = -5,
                    ContinuousPvPWonBonusLimit = 5,
                    GameRatingRangeBase = 100,
                    GameRatingRangeUp = 0.2,
                    GameRatingRangeDown = 0.2,
                    RaidOpponentFindInterval = TimeSpan.FromMinutes(10),
                    NeedLimitRaidOpponentFighters = step < 3,
                    PvELevelLimit = step + 1,
                    PvELevelRangeUp = 0.2,
                    PvELevelRangeDown = 0.2
                });
            }
        }

        /// <summary>
        /// A resource product's Data is the amount of its content that the client shows; the soldier XP pack has the
        /// skill points product type, the client's only one besides money. There are two gold packs, as the resources
        /// shop leaves out the dearest for a player who has never paid (the cheapest for one who has).
        /// </summary>
        private static void AddShop(ClientConfig config)
        {
            config.ResourceProducts.Add(new ResourceProduct { Id = "cash", Name = "cash", Description = "cash", ResourceType = ResourceType.Cash, Type = ProductType.Money, Price = new Money(5, 0) });
            config.ResourceProducts.Add(new ResourceProduct { Id = "skillpoints", Name = "skillpoints", Description = "skillpoints", ResourceType = ResourceType.SkillPoints, Type = ProductType.SkillPoints, Price = new Money(5, 0), Data = config.BasicPricesConfig.GetGoldPriceInSkillPoints(5) });
            config.ResourceProducts.Add(new ResourceProduct { Id = "soldierxp", Name = "soldierxp", Description = "soldierxp", ResourceType = ResourceType.SoldierXP, Type = ProductType.SkillPoints, Price = new Money(5, 0), Data = config.BasicPricesConfig.GetGoldPriceInSoldierXP(5) });
            config.Purchases.Add(new InAppPurchase { ProductId = "gold_small", Type = InAppPurchaseType.Consumable, ContentType = InAppPurchaseContentType.Gold, GoldContent = 100, PriceUSD = 0.99m });
            config.Purchases.Add(new InAppPurchase { ProductId = "gold_large", Type = InAppPurchaseType.Consumable, ContentType = InAppPurchaseContentType.Gold, GoldContent = 600, PriceUSD = 4.99m });
            config.VipSubscriptionsConfig.Add(new VipSubscriptionConfig
            {
                Id = "vip_week",
                Duration = TimeSpan.FromDays(7),
                RegularPrice = new Money(50, 0),
                DiscountPrice = new Money(40, 0),
                DiscountValuePercent = 20,
                GymExtraCapacity = 1,
                GameRatingBonusPercent = 10,
                GameRatingKeepingPercent = 50
            });
        }

        private static void AddChests(ClientConfig config)
        {
            var cash = new ResourceRewardsPackConfig { Id = "cash", DropChance = 1 };
            cash.ResourceRewardsConfig.Add(new ResourceRewardConfig { CashInGold = 2, DropWeight = 1 });
            var skillPoints = new ResourceRewardsPackConfig { Id = "skillpoints", DropChance = 1 };
            skillPoints.ResourceRewardsConfig.Add(new ResourceRewardConfig { SkillPoints = 50, DropWeight = 1 });
            var skills = new SkillRewardsPackConfig { Id = "skills", DropChance = 0.5 };
            skills.SkillRewardsConfig.Add(new SkillRewardConfig { SkillName = SkillName.WeaponMinigun2, SkillLevel = 1, DropWeight = 1 });
            skills.SkillRewardsConfig.Add(new SkillRewardConfig { SkillName = SkillName.WeaponRocketLauncher2, SkillLevel = 1, DropWeight = 1 });
            config.ResourceRewardsPacksConfig.Add(cash);
            config.ResourceRewardsPacksConfig.Add(skillPoints);
            config.SkillRewardsPacksConfig.Add(skills);

            var basic = new ChestConfig { Id = "basic" };
            basic.RewardsPacksConfig.Add("cash");
            basic.RewardsPacksConfig.Add("skillpoints");
            var advanced = new ChestConfig { Id = "advanced" };
            advanced.RewardsPacksConfig.Add("cash");
            advanced.RewardsPacksConfig.Add("skills");
            config.ChestsConfig.Add(basic);
            config.ChestsConfig.Add(advanced);

            var basicQuality = new ChestQualityConfig { ChestQuality = ChestQuality.Basic };
            basicQuality.ChestsConfig.Add("basic");
            var advancedQuality = new ChestQualityConfig { ChestQuality = ChestQuality.Advanced };
            advancedQuality.ChestsConfig.Add("advanced");
            config.ChestsQualityConfig.Add(basicQuality);
            config.ChestsQualityConfig.Add(advancedQuality);
        }

        /// <summary>
        /// Three parts, each a message: one at the military base, then one at the preparation of a battle wave once the
        /// first is done, then one at the end of a battle once the second is done.
        /// </summary>
        private static void AddTutorial(ClientConfig config)
        {
            string[] parts = { "MilitaryBase", "BattlePreparation", "EndBattle" };
            for (int i = 0; i < parts.Length; i++)
            {
                var part = new TutorialPartConfig { Name = parts[i], Priority = parts.Length - i };
                var location = Condition(TutorialConditionName.LocationCondition, new TutorialParameter { Name = TutorialParameterName.LocationName, ValueString = parts[i] });
                if (i == 0)
                {
                    part.StartCondition = location;
                }
                else
                {
                    part.StartCondition = new TutorialActionCondition { Name = TutorialConditionName.AndCondition };
                    part.StartCondition.InnerConditions.Add(Condition(TutorialConditionName.TutorialCondition, new TutorialParameter { Name = TutorialParameterName.TutorialPartName, ValueString = parts[i - 1] }));
                    part.StartCondition.InnerConditions.Add(location);
                }

                part.Steps.Add(new TutorialStepConfig { Message = new TutorialTextMessage { MessageKey = parts[i] } });
                config.TutorialConfig.Add(part);
            }
        }

        private static TutorialActionCondition Condition(TutorialConditionName name, TutorialParameter parameter)
        {
            var condition = new TutorialActionCondition { Name = name };
            condition.Parameters.Add(parameter);
            return condition;
        }

        private static ChestProvidersConfig BuildChestProviders()
        {
            var providers = new ChestProvidersConfig();
            providers.DailyLimitedFreeChestProviders.Add(new DailyLimitedFreeChestProviderConfig { Id = "daily_free", ChestQuality = ChestQuality.Basic, ChestCount = 1, ChestLimit = 3, PaidTimeout = TimeSpan.FromHours(4) });
            providers.LimitedFreeChestProviders.Add(new LimitedFreeChestProviderConfig { Id = "free", ChestQuality = ChestQuality.Basic, ChestCount = 1, PaidTimeout = TimeSpan.FromHours(8) });
            providers.UnlimitedPaidChestProviders.Add(new ChestProviderConfig { Id = "basic_paid", ChestQuality = ChestQuality.Basic, ChestCount = 1, ChestPrice = new PlayerResource { Money = new Money(5, 0) } });
            providers.UnlimitedPaidChestProviders.Add(new ChestProviderConfig { Id = "advanced_paid", ChestQuality = ChestQuality.Advanced, ChestCount = 1, ChestPrice = new PlayerResource { Money = new Money(15, 0) } });
            providers.LimitedPaidChestProviders.Add(new LimitedPaidChestProviderConfig { Id = "advanced_pack", ChestQuality = ChestQuality.Advanced, ChestCount = 5, ChestPrice = new PlayerResource { Money = new Money(50, 0) }, AvailabilityInterval = TimeSpan.FromDays(3) });
            return providers;
        }

        private static RecruitingFieldConfig BuildRecruitingField()
        {
            var field = new RecruitingFieldConfig
            {
                RookiesLimit = 3,
                FreeGenerationCountRefreshInterval = TimeSpan.FromHours(8),
                FreeGenerationCountLimit = 3
            };
            foreach (var soldierClass in Classes)
            {
                field.DefaultClasses.Add(soldierClass);
            }

            field.RookiesGenerationCosts.Add(new TypeDependentGenerationCost { GenerationType = RookiesGenerationType.DailyFreeLimited, Cost = Money.Zero });
            field.RookiesGenerationCosts.Add(new TypeDependentGenerationCost { GenerationType = RookiesGenerationType.Paid, Cost = new Money(0, 500) });
            field.RookiesGenerationCosts.Add(new TypeDependentGenerationCost { GenerationType = RookiesGenerationType.PaidAdvanced, Cost = new Money(10, 0) });
            field.RookiesGenerationCosts.Add(new TypeDependentGenerationCost { GenerationType = RookiesGenerationType.Initial, Cost = Money.Zero });
            return field;
        }

        /// <summary>
        /// Four rooms; each improvement has levels 0-3 (InitialLevel 0), costs 1000 cash per level to upgrade and
        /// has one value per level for each parameter.
        /// </summary>
        private static MilitaryBaseConfig BuildMilitaryBase()
        {
            var militaryBase = new MilitaryBaseConfig();
            militaryBase.Rooms.Add(Room(RoomName.Gym,
                Improvement(RoomImprovementName.TrainingSpace, RoomImprovementParameterName.Capacity, 1, 2, 3, 4)));
            militaryBase.Rooms.Add(Room(RoomName.Headquarters,
                Improvement(RoomImprovementName.LivingSpace, RoomImprovementParameterName.Capacity, 6, 8, 10, 12),
                Improvement(RoomImprovementName.SoundSystem, RoomImprovementParameterName.SpeedFactor, 1, 1.1, 1.2, 1.3),
                Improvement(RoomImprovementName.LandingParachutes, RoomImprovementParameterName.Count, 0, 1, 2, 3),
                Improvement(RoomImprovementName.AirStrike, RoomImprovementParameterName.Count, 1, 1, 2, 2)));
            militaryBase.Rooms.Add(Room(RoomName.Hospital,
                Improvement(RoomImprovementName.MilitaryMedicine, RoomImprovementParameterName.SpeedFactor, 1, 1.2, 1.4, 1.6),
                Improvement(RoomImprovementName.BattleHealing, RoomImprovementParameterName.Count, 1, 2, 3, 4),
                Improvement(RoomImprovementName.BattleResurrection, RoomImprovementParameterName.Count, 0, 1, 2, 3)));
            militaryBase.Rooms.Add(Room(RoomName.Warehouse,
                Improvement(RoomImprovementName.WarehouseSpace, RoomImprovementParameterName.Capacity, 10, 15, 20, 25),
                Improvement(RoomImprovementName.Arsenal, RoomImprovementParameterName.Capacity, 6, 8, 10, 12),
                Improvement(RoomImprovementName.StrongBox, RoomImprovementParameterName.Capacity, 500, 1000, 2000, 4000),
                Improvement(RoomImprovementName.ReserveSupplies, RoomImprovementParameterName.Count, 1, 2, 3, 4)));

            var airStrike = militaryBase.Rooms.SelectMany(room => room.ImprovementsConfig).First(item => item.Name == RoomImprovementName.AirStrike);
            airStrike.Parameters.Add(Parameter(RoomImprovementParameterName.Damage, 50, 80, 110, 140));
            airStrike.Parameters.Add(Parameter(RoomImprovementParameterName.Area, 1, 1, 2, 2));
            return militaryBase;
        }

        private static RoomConfig Room(RoomName name, params RoomImprovementConfig[] improvements)
        {
            var room = new RoomConfig { Name = name, Description = name.ToString() };
            foreach (var improvement in improvements)
            {
                room.ImprovementsConfig.Add(improvement);
            }

            return room;
        }

        private static RoomImprovementConfig Improvement(RoomImprovementName name, RoomImprovementParameterName parameterName, params double[] values)
        {
            var improvement = new RoomImprovementConfig { Name = name, DisplayName = name.ToString(), Description = name.ToString() };
            for (int level = 0; level < values.Length; level++)
            {
                improvement.LevelConfigs.Add(new RoomImprovementLevelConfig { Level = level, UpgradeCost = new Money(0, 1000 * (level + 1)), IconId = name.ToString() });
            }

            improvement.Parameters.Add(Parameter(parameterName, values));
            return improvement;
        }

        private static RoomImprovementParameter Parameter(RoomImprovementParameterName name, params double[] values)
        {
            var parameter = new RoomImprovementParameter { Name = name, DisplayName = name.ToString() };
            foreach (var value in values)
            {
                parameter.Values.Add(value);
            }

            return parameter;
        }

        /// <summary>
        /// About 1 gold for 10 minutes, 100 skill points or 100 soldier XP; cash per gold depends on the player's day
        /// income (DayExpenseGold / dayIncomeCash gold per cash).
        /// </summary>
        private static BasicPricesConfig BuildBasicPrices()
        {
            var prices = new BasicPricesConfig
            {
                BattleAirStrikeRefillPrice = new Money(3, 0),
                BattleHealingRefillPrice = new Money(3, 0),
                BattleResurrectionRefillPrice = new Money(5, 0),
                SteroidsPrice = new Money(5, 0),
                PlayerRenamePrice = new Money(20, 0),
                FreePlayerRenamesCount = 1,
                DayExpenseGold = 10,
                SoldierSellPriceReturnRate = 0.5,
                SoldierSellRefundLimitInGold = 20,
                CashToGoldConversionRate = 0.01,
                SkillPointsToGoldConversionRate = 0.01,
                SoldierXPToGoldConversionRate = 0.01,
                PurchaseConfirmationLimit = new Money(20, 0)
            };
            prices.TimeGoldConfigs.Add(new TimeToGoldConfig { TimeMin = 0, TimeMax = 3600, PriceMin = 1, PriceMax = 6 });
            prices.TimeGoldConfigs.Add(new TimeToGoldConfig { TimeMin = 3600, TimeMax = 86400, PriceMin = 6, PriceMax = 60 });
            prices.SkillPointsGoldConfigs.Add(new SkillPointsToGoldConfig { SkillPointsMin = 0, SkillPointsMax = 1000, PriceMin = 0, PriceMax = 10 });
            prices.SkillPointsGoldConfigs.Add(new SkillPointsToGoldConfig { SkillPointsMin = 1000, SkillPointsMax = 10000, PriceMin = 10, PriceMax = 80 });
            prices.CashGoldConfigs.Add(new CashToGoldConfig { RealMoneyMin = 1, RealMoneyMax = 10, RealMoneyDiscountMin = 0, RealMoneyDiscountMax = 0.1 });
            prices.CashGoldConfigs.Add(new CashToGoldConfig { RealMoneyMin = 10, RealMoneyMax = 100, RealMoneyDiscountMin = 0.1, RealMoneyDiscountMax = 0.3 });
            prices.SoldierXPGoldConfigs.Add(new SoldierXPToGoldConfig { SoldierXP = 0, Rate = 0.01 });
            prices.SoldierXPGoldConfigs.Add(new SoldierXPToGoldConfig { SoldierXP = 1000, Rate = 0.008 });
            prices.GoldSoldierXPConfigs.Add(new GoldToSoldierXPConfig { Gold = 0, Rate = 100 });
            prices.GoldSoldierXPConfigs.Add(new GoldToSoldierXPConfig { Gold = 10, Rate = 120 });
            return prices;
        }

        private static SocialConfig BuildSocial()
        {
            var social = new SocialConfig
            {
                GroupJoinReward = new Money(5, 0),
                ConnectReward = new Money(10, 0),
                FriendSoldierHelpInterval = TimeSpan.FromDays(1),
                FriendsSoldierHelpSkillPointsReward = 10,
                MaxRelinksCount = 3
            };
            social.VkGroupsToJoin.Add("1001");
            social.FacebookGroupsToJoin.Add("2001");
            social.FriendsSoldiersHelpCountsConfig.Add(new FriendsSoldiersHelpCountConfig { BattleType = BattleType.CampaignMission, Count = 1 });
            return social;
        }

        private static AdConfig BuildAds()
        {
            var ads = new AdConfig { AdTicketsDayLimit = 10, AdPrice = 100, AdTicketsForBattle = 3 };
            ads.AdRewardsConfig.Add(new ResourceAdRewardConfig { Name = AdRewardName.Resource, RewardInGoldMax = 2 });
            foreach (var name in new[] { AdRewardName.TrainSoldier, AdRewardName.HealSoldier, AdRewardName.GenerateRookies, AdRewardName.GradeUpSoldier, AdRewardName.GradeUpSkill })
            {
                ads.AdRewardsConfig.Add(new TimeAdRewardConfig { Name = name, RewardIntervalMin = TimeSpan.FromMinutes(5), RewardIntervalMax = TimeSpan.FromMinutes(30) });
            }

            ads.AdRewardsConfig.Add(new VipSubscriptionAdRewardConfig { Name = AdRewardName.VipSubscription, ProlongInterval = TimeSpan.FromHours(1) });
            ads.AdRewardsConfig.Add(new BattleConsumableAdRewardConfig { Name = AdRewardName.BattleConsumable, BattleLimit = 1 });
            ads.AdRewardsConfig.Add(new BattleBonusAdRewardConfig { Name = AdRewardName.BattleBonus, BonusCashPercent = 50, BonusSkillPointsPercent = 50 });
            return ads;
        }
    }
}
