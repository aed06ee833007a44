// Stand-in for the game's server: one player's state, as PlayerDTO carries it.
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

namespace Server
{
    /// <summary>
    /// The state the server keeps for a player. Soldiers, skill slots and rookies are kept as the 001/003 data
    /// objects they are sent as; the parts no route changes yet are kept as their DTOs, starting empty.
    /// <see cref="ToDTO"/> builds the PlayerDTO the client reads.
    /// </summary>
    public sealed class Player
    {
        public Player()
        {
            Money = Money.Zero;
            Soldiers = new List<SoldierDTO>();
            ArsenalSlots = new List<SkillSlotDTO>();
            ArsenalTemporarySkills = new List<TemporaryItemDTO<SkillData>>();
            Rookies = new List<Rookie>();
            BrokenSkills = new HashSet<(int SoldierId, int SlotIndex)>();
            Improvements = new Dictionary<RoomImprovementName, int>();
            SocialIds = new Dictionary<SocialConnectionName, string>();
            TutorialProgress = new List<string>();
            ContextTutorialProgress = new List<string>();
            AdRewards = new List<AdRewardDTO>();
            GoldMultiplier = 1;
            CampaignProgress = new CampaignProgressDTO { Missions = new List<MissionSummaryDTO>() };
            FarmProgress = new FarmProgressDTO { Missions = new List<MissionSummaryDTO>() };
            BossProgress = new BossProgressDTO { Missions = new List<BossOpponentDTO>() };
            DailyBossProgress = new DailyBossProgressDTO
            {
                ScheduledBosses = new List<DailyBossOpponentDTO>(),
                BossStageResults = new List<DailyBossStageResultDTO>(),
                NextBosses = new Dictionary<string, TimeSpan>(),
                Missions = new List<MissionSummaryDTO>()
            };
            LadderProgress = new LadderProgressDTO { Missions = new List<LadderOpponentDTO>() };
            VipCampaignProgress = new VipCampaignProgressDTO { VipCampaigns = new List<VipCampaignDTO>() };
            RaidProgress = new RaidProgressDTO { Opponents = new List<string>() };
            BattlesStats = new BattlesStatsDTO();
            Inventory = new InventoryDTO { SlotItems = new List<InventorySlotItemDTO>() };
            ChestProgress = new ChestProgressDTO { ChestProviders = new List<ChestProviderDTO>() };
            OfferProgress = new OfferProgressDTO { Offers = new List<OfferDTO>() };
            PromotedPacks = new PromotedPacksStateDTO();
            ChestSupplies = new Dictionary<string, List<DateTime>>();
            Notifications = new List<NotificationDTO>();
            VkFriends = new List<long>();
            FriendSoldierHelps = new Dictionary<string, DateTime>();
            SocialGroups = new Dictionary<SocialConnectionName, List<string>>();
            BattleReports = new List<BattleReport>();
            Battles = new Dictionary<string, PlayerBattleDTO>();
        }

        public string Id { get; set; }

        public string DeviceId { get; set; }

        /// <summary>
        /// The token the client sends in the Authentication header; a new one is issued at each sign-in.
        /// </summary>
        public string AuthToken { get; set; }

        /// <summary>
        /// The army name.
        /// </summary>
        public string Name { get; set; }

        public string Country { get; set; }

        /// <summary>
        /// The device's id at the push notification service, as the last sign-in or registration sent it.
        /// </summary>
        public string PushWooshHardwareId { get; set; }

        public DateTime RegistrationDate { get; set; }

        /// <summary>
        /// Real is gold, Virtual is cash.
        /// </summary>
        public Money Money { get; set; }

        public int SkillPoints { get; set; }

        public int SoldierXP { get; set; }

        public int GameRating { get; set; }

        public int RenamesCount { get; set; }

        public double GoldMultiplier { get; set; }

        public List<SoldierDTO> Soldiers { get; private set; }

        public bool IsArsenalExtraSlotsUnlocked { get; set; }

        public int FreeTrainingResetsCount { get; set; }

        /// <summary>
        /// The running soldier or skill evolution, or null.
        /// </summary>
        public QuickTimer EvolutionTimer { get; set; }

        /// <summary>
        /// The soldier whose grade the running evolution raises; null when it is a skill's (the skill marked
        /// IsInEvolution).
        /// </summary>
        public int? EvolvingSoldierId { get; set; }

        /// <summary>
        /// The soldiers' skills broken in battle, by soldier id and slot index, until repaired.
        /// </summary>
        public HashSet<(int SoldierId, int SlotIndex)> BrokenSkills { get; private set; }

        public List<SkillSlotDTO> ArsenalSlots { get; private set; }

        public List<TemporaryItemDTO<SkillData>> ArsenalTemporarySkills { get; private set; }

        public DateTime StrongBoxLastCollect { get; set; }

        public List<Rookie> Rookies { get; private set; }

        /// <summary>
        /// Counts down to the next free rookies generation. A timer that is sent must be started.
        /// </summary>
        public QuickTimer RookiesTimer { get; set; }

        /// <summary>
        /// The level of each room improvement; the rooms they belong to come from the configuration.
        /// </summary>
        public Dictionary<RoomImprovementName, int> Improvements { get; private set; }

        /// <summary>
        /// The linked social account of each network.
        /// </summary>
        public Dictionary<SocialConnectionName, string> SocialIds { get; private set; }

        /// <summary>
        /// How many times a social account was moved to this player from another one.
        /// </summary>
        public int RelinksCount { get; set; }

        public List<string> TutorialProgress { get; private set; }

        public List<string> ContextTutorialProgress { get; private set; }

        public int AvailableAdTickets { get; set; }

        public List<AdRewardDTO> AdRewards { get; private set; }

        /// <summary>
        /// The VIP subscription and its running timer, or null for none.
        /// </summary>
        public VipSubscriptionDTO VipSubscription { get; set; }

        public CampaignProgressDTO CampaignProgress { get; set; }

        public FarmProgressDTO FarmProgress { get; set; }

        public BossProgressDTO BossProgress { get; set; }

        public DailyBossProgressDTO DailyBossProgress { get; set; }

        public LadderProgressDTO LadderProgress { get; set; }

        public VipCampaignProgressDTO VipCampaignProgress { get; set; }

        public RaidProgressDTO RaidProgress { get; set; }

        /// <summary>
        /// The battle being prepared, or null.
        /// </summary>
        public BattlePreparingStateDTO BattlePreparingState { get; set; }

        public BattlesStatsDTO BattlesStats { get; set; }

        public InventoryDTO Inventory { get; set; }

        public ChestProgressDTO ChestProgress { get; set; }

        public OfferProgressDTO OfferProgress { get; set; }

        public PromotedPacksStateDTO PromotedPacks { get; set; }

        /// <summary>
        /// How many store purchases were credited, and what they cost in U.S. dollars.
        /// </summary>
        public int IAPCount { get; set; }

        public decimal IAPTotalUSD { get; set; }

        /// <summary>
        /// When each chest provider supplied or sold chests to the player, by provider id.
        /// </summary>
        public Dictionary<string, List<DateTime>> ChestSupplies { get; private set; }

        /// <summary>
        /// The inbox: notifications made for this player by battles and by friends who used its soldiers.
        /// </summary>
        public List<NotificationDTO> Notifications { get; private set; }

        /// <summary>
        /// The VK ids of the player's friends who play the game, as its last VK sign-in sent them.
        /// </summary>
        public List<long> VkFriends { get; set; }

        /// <summary>
        /// When the player last used a soldier of each friend (by player id).
        /// </summary>
        public Dictionary<string, DateTime> FriendSoldierHelps { get; private set; }

        /// <summary>
        /// The groups of each network the player joined for a reward.
        /// </summary>
        public Dictionary<SocialConnectionName, List<string>> SocialGroups { get; private set; }

        public bool IsGDPRAccepted { get; set; }

        public string Language { get; set; }

        /// <summary>
        /// The reports of the raids and revenges the player fought, attacks and defences, oldest first.
        /// </summary>
        public List<BattleReport> BattleReports { get; private set; }

        /// <summary>
        /// The raids and revenges the player fought, as the player's side saw them, by battle id.
        /// </summary>
        public Dictionary<string, PlayerBattleDTO> Battles { get; private set; }

        /// <summary>
        /// Until then no raid or revenge may be started against the player.
        /// </summary>
        public DateTime ShieldEnd { get; set; }

        /// <summary>
        /// Arsenal slots: the Capacity of the Arsenal improvement at its level, plus the extra slots once bought.
        /// </summary>
        public int GetArsenalCapacity(ClientConfig config)
        {
            var arsenal = config.MilitaryBaseConfig.Rooms.SelectMany(room => room.ImprovementsConfig).First(item => item.Name == RoomImprovementName.Arsenal);
            var capacity = (int)arsenal.GetParameter(Improvements[RoomImprovementName.Arsenal], RoomImprovementParameterName.Capacity);
            return IsArsenalExtraSlotsUnlocked ? capacity + config.ArmyConfig.ArsenalExtraSlotsCount : capacity;
        }

        public PlayerDTO ToDTO(ClientConfig config)
        {
            return new PlayerDTO
            {
                Id = Id,
                Name = Name,
                AuthToken = AuthToken,
                Money = Money,
                SkillPoints = SkillPoints,
                SoldierXP = SoldierXP,
                GameRating = GameRating,
                Army = new ArmyDTO
                {
                    IsArsenalExtraSlotsUnlocked = IsArsenalExtraSlotsUnlocked,
                    FreeTrainingResetsCount = FreeTrainingResetsCount,
                    Evolution = EvolutionTimer == null ? null
                        : EvolvingSoldierId.HasValue ? new SoldierEvolutionDTO { Timer = EvolutionTimer, SoldierId = EvolvingSoldierId.Value }
                        : new EvolutionDTO { Timer = EvolutionTimer },
                    Soldiers = Soldiers
                },
                Arsenal = new ArsenalDTO
                {
                    OccupiedSlots = ArsenalSlots,
                    FreeSlotsCount = GetArsenalCapacity(config) - ArsenalSlots.Count,
                    TemporarySkills = ArsenalTemporarySkills
                },
                StrongBox = new StrongBoxDTO { LastCollect = StrongBoxLastCollect },
                RecruitingField = new RecruitingFieldDTO { Rookies = Rookies, Timer = RookiesTimer },
                MilitaryBase = new MilitaryBaseDTO
                {
                    Rooms = config.MilitaryBaseConfig.Rooms.Select(room => new RoomDTO
                    {
                        Name = room.Name,
                        Improvements = room.ImprovementsConfig
                            .Where(item => Improvements.ContainsKey(item.Name))
                            .Select(item => new RoomImprovementDTO { Name = item.Name, Level = Improvements[item.Name] })
                            .ToList()
                    }).ToList()
                },
                CampaignProgress = CampaignProgress,
                FarmProgress = FarmProgress,
                BossProgress = BossProgress,
                DailyBossProgress = DailyBossProgress,
                LadderProgress = LadderProgress,
                VipCampaignProgress = VipCampaignProgress,
                RaidProgress = RaidProgress,
                BattlePreparingState = BattlePreparingState,
                Country = Country,
                BattlesStats = BattlesStats,
                RenamesCount = RenamesCount,
                RegistrationDate = RegistrationDate,
                IAPCount = IAPCount,
                IAPTotalUSD = IAPTotalUSD,
                GoldMultiplier = GoldMultiplier,
                TutorialProgress = TutorialProgress,
                ContextTutorialProgress = ContextTutorialProgress,
                SocialConnections = new SocialConnectionsDTO
                {
                    Facebook = GetSocialConnection(SocialConnectionName.Facebook),
                    Vk = GetSocialConnection(SocialConnectionName.Vk),
                    GameCenter = GetSocialConnection(SocialConnectionName.GameCenter),
                    Google = GetSocialConnection(SocialConnectionName.Google),
                    Amazon = GetSocialConnection(SocialConnectionName.Amazon)
                },
                VipSubscription = VipSubscription,
                AdRewards = new AdRewardsDTO { AvailableAdTickets = AvailableAdTickets, Rewards = AdRewards },
                Inventory = Inventory,
                ChestProgress = ChestProgress,
                OfferProgress = OfferProgress,
                PromotedPacks = PromotedPacks,
                IsGDPRAccepted = IsGDPRAccepted
            };
        }

        /// <summary>
        /// The linked account of the network as sent to the client, or null when none is linked.
        /// </summary>
        public SocialConnectionDTO GetSocialConnection(SocialConnectionName network)
        {
            string socialId;
            List<string> groups;
            return SocialIds.TryGetValue(network, out socialId)
                ? new SocialConnectionDTO { InternalId = socialId, Groups = SocialGroups.TryGetValue(network, out groups) ? groups : new List<string>() }
                : null;
        }
    }
}
