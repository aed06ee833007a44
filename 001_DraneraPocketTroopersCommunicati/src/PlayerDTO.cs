/*
 * Holds a player's whole state: identity and auth token, money and progression counters, army,
 * arsenal and base, progress in each mission mode, tutorial steps, social links, purchase totals,
 * and consent and feature flags. It is a plain property bag with no logic. Reference-typed members
 * stay null and numbers stay zero until assigned, so readers must expect missing sections.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
	public class PlayerDTO
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public string AuthToken { get; set; }
		public Money Money { get; set; }
		public int SkillPoints { get; set; }
		public int SoldierXP { get; set; }
		public int GameRating { get; set; }
		public ArmyDTO Army { get; set; }
		public ArsenalDTO Arsenal { get; set; }
		public StrongBoxDTO StrongBox { get; set; }
		public RecruitingFieldDTO RecruitingField { get; set; }
		public MilitaryBaseDTO MilitaryBase { get; set; }
		public CampaignProgressDTO CampaignProgress { get; set; }
		public FarmProgressDTO FarmProgress { get; set; }
		public BossProgressDTO BossProgress { get; set; }
        public DailyBossProgressDTO DailyBossProgress { get; set; }
		public LadderProgressDTO LadderProgress { get; set; }
		public VipCampaignProgressDTO VipCampaignProgress { get; set; }
		public RaidProgressDTO RaidProgress { get; set; }
		public BattlePreparingStateDTO BattlePreparingState { get; set; }
		public string Country { get; set; }
        public BattlesStatsDTO BattlesStats { get; set; }
		public int RenamesCount { get; set; }
		public string Group { get; set; }
		/// <summary>
		/// Left as DateTime.MinValue when it is never assigned.
		/// </summary>
		public DateTime RegistrationDate { get; set; }
		public int IAPCount { get; set; }
		/// <summary>
		/// Decimal keeps the purchase total exact, unlike the double used for GoldMultiplier.
		/// </summary>
		public decimal IAPTotalUSD { get; set; }
		/// <summary>
		/// Defaults to 0 when unset, so anything that scales gold by it yields zero unless it is
		/// filled in.
		/// </summary>
		public double GoldMultiplier { get; set; }
        public bool IsRatedUs { get; set; }
		public IEnumerable<string> TutorialProgress { get; set; }
        public IEnumerable<string> ContextTutorialProgress { get; set; }
		public SocialConnectionsDTO SocialConnections { get; set; }
		public VipSubscriptionDTO VipSubscription { get; set; }
		public AdRewardsDTO AdRewards { get; set; }
		public InventoryDTO Inventory { get; set; }
		public ChestProgressDTO ChestProgress { get; set; }
		public OfferProgressDTO OfferProgress { get; set; }
		public PromotedPacksStateDTO PromotedPacks { get; set; }
		public bool IsTestMode { get; set; }
		public bool IsAnalyticsDisabled { get; set; }
		public bool IsCrossPromoAdActive { get; set; }
		public bool IsGDPRAccepted { get; set; }
        public bool ShouldBeAskedForReset { get; set; }
	}
}
