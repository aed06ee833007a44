/*
 * Gathers the client's configuration sections into one object. Single sections are plain settable
 * properties that stay null until assigned. The tables are lists created empty in the constructor,
 * and most of them can only be replaced from inside the class. Clone builds a second object from
 * this one's property values. It shares every list instance rather than copying rows, so a change
 * made to a list through either object is seen by both.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Common.Configuration
{
    // All information for client that can be changed without client update.
    public class ClientConfig
    {
        #region .ctor

        /// <summary>
        /// Creates every list, so a reader never gets null for a table, though the single-object
        /// sections stay null. Lists with private setters can only be filled from outside by adding
        /// rows to them, not by swapping in a new list.
        /// </summary>
        public ClientConfig()
        {
            SpecialOffersPresentationsConfig = new List<SpecialOfferPresentationConfig>();
            SoldierLevelsConfig = new List<SoldierLevelConfig>();
            SoldierGradesConfig = new List<SoldierGradeConfig>();
            SoldierGradeImpactsConfig = new List<SoldierGradeImpactConfig>();
            SoldierClassesConfig = new List<SoldierClassConfig>();
            SkillLevelsConfig = new List<SkillLevelConfig>();
            SkillsPresentationConfig = new List<SkillPresentationConfig>();
            RanksConfig = new List<RankConfig>();
            Purchases = new List<InAppPurchase>();
            ResourceProducts = new List<ResourceProduct>();
            TutorialConfig = new List<TutorialPartConfig>();
            ContextTutorialConfig = new List<TutorialPartConfig>();
            HealingTimesConfig = new List<HealingTimeConfig>();
            TrainingNumbersConfig = new List<TrainingNumberConfig>();
            VipSubscriptionsConfig = new List<VipSubscriptionConfig>();
            SkillGradesConfig = new List<SkillGradeConfig>();
            VipCampaignStagePresentationConfig = new List<VipCampaignStagePresentationConfig>();

            this.CampaignsConfig = new List<CampaignConfig>();
            ChestsQualityConfig = new List<ChestQualityConfig>();
            ChestsConfig = new List<ChestConfig>();
            SkillRewardsPacksConfig = new List<SkillRewardsPackConfig>();
            ResourceRewardsPacksConfig = new List<ResourceRewardsPackConfig>();
            VipSubscriptionRewardsPacksConfig = new List<VipSubscriptionRewardsPackConfig>();
            LegendarySoldiersConfigs = new List<LegendarySoldierConfig>();
        }

        #endregion

        #region Properties

        // Commonly used parameters
        public string Version { get; set; }

        /// <summary>
        /// Holds game-wide numbers, including the health curve that GetHealthValue computes.
        /// </summary>
        public GameConfig GameConfig { get; set; }

        public GenomeConfig GenomeConfig { get; set; }

        public ArmyConfig ArmyConfig { get; set; }

        public RecruitingFieldConfig RecruitingFieldConfig { get; set; }

        public MilitaryBaseConfig MilitaryBaseConfig { get; set; }

        public LinksConfig Links { get; set; }

        public BasicPricesConfig BasicPricesConfig { get; set; }

        public SocialConfig SocialConfig { get; set; }

        public BossMissionConfig BossMissionConfig { get; set; }

        public ChestProvidersConfig ChestProvidersConfig { get; set; }

        public ShopProductsPresentationConfig ShopProductsPresentationConfig { get; set; }

        /// <summary>
        /// Unlike most tables, this list has a public setter, so outside code can replace it
        /// wholesale or set it to null.
        /// </summary>
        public IList<SpecialOfferPresentationConfig> SpecialOffersPresentationsConfig { get; set; }

        public AdConfig AdConfig { get; set; }

        /// <summary>
        /// Per-level soldier rows with the fields shown in SoldierLevelConfig; the list starts
        /// empty.
        /// </summary>
        public IList<SoldierLevelConfig> SoldierLevelsConfig { get; private set; }
        
        public IList<SoldierGradeConfig> SoldierGradesConfig { get; private set; }

        public IList<SoldierGradeImpactConfig> SoldierGradeImpactsConfig { get; private set; }

        public IList<SoldierClassConfig> SoldierClassesConfig { get; private set; }
        
        public IList<SkillLevelConfig> SkillLevelsConfig { get; private set; }

        /// <summary>
        /// Per-skill presentation rows; each row carries its own level and improvement lists.
        /// </summary>
        public IList<SkillPresentationConfig> SkillsPresentationConfig { get; private set; }

        /// <summary>
        /// One row per rank, holding the fields shown in RankConfig.
        /// </summary>
        public IList<RankConfig> RanksConfig { get; private set; }

        public IList<InAppPurchase> Purchases { get; private set; }

        public IList<ResourceProduct> ResourceProducts { get; private set; }

        /// <summary>
        /// Shares its element type with ContextTutorialConfig, but the two are separate lists
        /// filled independently.
        /// </summary>
        public IList<TutorialPartConfig> TutorialConfig { get; private set; }

        public IList<TutorialPartConfig> ContextTutorialConfig { get; private set; }

        public IList<HealingTimeConfig> HealingTimesConfig { get; private set; }

        public IList<TrainingNumberConfig> TrainingNumbersConfig { get; private set; }

        public IList<VipSubscriptionConfig> VipSubscriptionsConfig { get; private set; }

        public IList<SkillGradeConfig> SkillGradesConfig { get; private set; }

        public IList<VipCampaignStagePresentationConfig> VipCampaignStagePresentationConfig { get; private set; }

        public IList<CampaignConfig> CampaignsConfig { get; private set; }

        /// <summary>
        /// A single section with a public setter, placed among the lists; it stays null after
        /// construction until assigned.
        /// </summary>
        public DailyBossMissionsConfig DailyBossMissionsConfig { get; set; }

        public IList<ChestQualityConfig> ChestsQualityConfig { get; private set; }

        public IList<ChestConfig> ChestsConfig { get; private set; }

        public IList<SkillRewardsPackConfig> SkillRewardsPacksConfig { get; private set; }

        public IList<ResourceRewardsPackConfig> ResourceRewardsPacksConfig { get; private set; }

        public IList<VipSubscriptionRewardsPackConfig> VipSubscriptionRewardsPacksConfig { get; private set; }

        public IList<LegendarySoldierConfig> LegendarySoldiersConfigs { get; private set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Copies every property by assignment. Lists and class-typed sections such as GameConfig
        /// end up as the same instances in both objects, so adding a row to RanksConfig through the
        /// clone also adds it to the source. Any property added to this class must also be listed
        /// here, or the clone keeps that property's default: an empty list or null.
        /// </summary>
        public ClientConfig Clone()
        {
            // The object initializer runs after the new object's constructor, so the empty lists
            // that constructor made are overwritten. It can reach the private setters because it
            // runs inside the class.
            return new ClientConfig
            {
                ArmyConfig = this.ArmyConfig,
                BasicPricesConfig = this.BasicPricesConfig,
                BossMissionConfig = this.BossMissionConfig,
                GameConfig = this.GameConfig,
                GenomeConfig = this.GenomeConfig,
                HealingTimesConfig = this.HealingTimesConfig,
                Links = this.Links,
                MilitaryBaseConfig = this.MilitaryBaseConfig,
                ChestProvidersConfig = this.ChestProvidersConfig,
                ResourceProducts = this.ResourceProducts,
                Purchases = this.Purchases,
                RanksConfig = this.RanksConfig,
                RecruitingFieldConfig = this.RecruitingFieldConfig,
                SkillLevelsConfig = this.SkillLevelsConfig,
                SkillGradesConfig = this.SkillGradesConfig,
                SkillsPresentationConfig = this.SkillsPresentationConfig,
                SocialConfig = this.SocialConfig,
                SoldierClassesConfig = this.SoldierClassesConfig,
                SpecialOffersPresentationsConfig = this.SpecialOffersPresentationsConfig,
                SoldierLevelsConfig = this.SoldierLevelsConfig,
                SoldierGradesConfig = this.SoldierGradesConfig,
                SoldierGradeImpactsConfig = this.SoldierGradeImpactsConfig,
                ShopProductsPresentationConfig = this.ShopProductsPresentationConfig,
                AdConfig = this.AdConfig,
                TrainingNumbersConfig = this.TrainingNumbersConfig,
                TutorialConfig = this.TutorialConfig,
                ContextTutorialConfig = this.ContextTutorialConfig,
                Version = this.Version,
                VipSubscriptionsConfig = this.VipSubscriptionsConfig,
                VipCampaignStagePresentationConfig = this.VipCampaignStagePresentationConfig,                
                CampaignsConfig = this.CampaignsConfig,
                ChestsQualityConfig = this.ChestsQualityConfig,
                ChestsConfig = this.ChestsConfig,
                SkillRewardsPacksConfig = this.SkillRewardsPacksConfig,
                ResourceRewardsPacksConfig = this.ResourceRewardsPacksConfig,
                VipSubscriptionRewardsPacksConfig = this.VipSubscriptionRewardsPacksConfig,
                LegendarySoldiersConfigs = this.LegendarySoldiersConfigs,
                DailyBossMissionsConfig = this.DailyBossMissionsConfig
            };
        }

        #endregion
    }
}
