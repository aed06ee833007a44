// Stand-in for the game's server: the shop, chests, store purchase confirmation, the VIP subscription and ad rewards.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    /// <summary>
    /// Prices and contents come from the configuration: resource products and amounts of a resource are paid in
    /// gold, chests by their provider's ChestPrice, the VIP subscription by its regular price (its discount price
    /// while one runs). What the player cannot pay is refused with NotEnoughMoney. The day income that cash
    /// conversions use is the StrongBox improvement's Capacity at the player's level, as the client counts it.
    /// </summary>
    public static class ShopRoutes
    {
        /// <summary>
        /// The key the store signs paid purchases with: the AndroidBase64ApiPublicKey of the client's
        /// AppConfiguration, which the client hands to the billing plugin.
        /// </summary>
        public const string StoreKey = "c3RhbmQtaW4gc3RvcmUga2V5";

        public static void Map(GameServer server)
        {
            var confirmedOrders = new HashSet<string>();
            server.Map("POST", "/api/shop/purchases/confirm", (context, player) => ConfirmPurchase(server, player, context.ReadBody<string>(), confirmedOrders));
            server.Map("PUT", "/api/shop/products/{id}/buy", (context, player) => BuyProduct(server, player, context["id"]));
            server.Map("PUT", "/api/shop/resources/{type}/buy/{amount}", (context, player) => BuyResource(server, player, Parse<ResourceType>(context["type"]), context.GetInt("amount")));
            server.Map("POST", "/api/chests/providers/{id}/supply", (context, player) => SupplyChests(server, player, context["id"]));
            server.Map("POST", "/api/chests/providers/{id}/buy", (context, player) => BuyChest(server, player, context["id"]));
            server.Map("POST", "/api/chests/{quality}/open", (context, player) => OpenChest(server, player, Parse<ChestQuality>(context["quality"])));
            server.Map("PUT", "/api/players/vipsubscription/{id}", (context, player) => BuyVipSubscription(server, player, context["id"]));
            server.Map("GET", "/api/players/vipsubscription", (context, player) => GetVipSubscription(server, player));
            server.Map("POST", "/api/ads/{provider}/resources/{type}/{amount}", (context, player) => ApplyResourceAdReward(server, player, Parse<ResourceType>(context["type"]), context.GetInt("amount")));
        }

        /// <summary>
        /// The body is the JSON of [purchase JSON, signature]. Only a purchase the store signed with
        /// <see cref="StoreKey"/>, of a product of the configuration, is credited, and each order once: its gold
        /// content is added and the player counts one more purchase.
        /// </summary>
        private static IAPPurchaseDTO ConfirmPurchase(GameServer server, Player player, string receiptData, HashSet<string> confirmedOrders)
        {
            var receipt = JsonConvert.DeserializeObject<string[]>(receiptData ?? "[]");
            if (receipt == null || receipt.Length != 2 || receipt[0] == null || receipt[1] != Sign(receipt[0]))
            {
                throw new ApiException(ApiErrorCode.InvalidPaymentReceipt, "The receipt is not signed by the store.");
            }

            var purchaseData = JObject.Parse(receipt[0]);
            var orderId = (string)purchaseData["orderId"];
            var purchase = server.Config.Purchases.FirstOrDefault(item => item.ProductId == (string)purchaseData["productId"]);
            if (purchase == null || string.IsNullOrEmpty(orderId))
            {
                throw new ApiException(ApiErrorCode.InvalidPaymentReceipt, "The receipt is not for a product of the store.");
            }

            if (!confirmedOrders.Add(orderId))
            {
                throw new ApiException(ApiErrorCode.PaymentTransactionExists, "The order " + orderId + " is credited already.");
            }

            player.Money += new Money(purchase.GoldContent, 0);
            player.IAPCount++;
            player.IAPTotalUSD += purchase.PriceUSD;
            var dto = player.ToDTO(server.Config);
            return new IAPPurchaseDTO
            {
                Balance = player.Money,
                SkillPoints = player.SkillPoints,
                SoldierXP = player.SoldierXP,
                IAPCount = player.IAPCount,
                IAPTotalUSD = player.IAPTotalUSD,
                GoldMultiplier = player.GoldMultiplier,
                Army = dto.Army,
                Arsenal = dto.Arsenal,
                PromotedPacks = player.PromotedPacks,
                Inventory = player.Inventory
            };
        }

        /// <summary>
        /// The product's price in gold buys its content (cash at the player's day income, skill points or soldier XP).
        /// </summary>
        private static BuyProductResponseDTO BuyProduct(GameServer server, Player player, string productId)
        {
            var product = server.Config.ResourceProducts.FirstOrDefault(item => item.Id == productId);
            if (product == null)
            {
                throw new ApiException(ApiErrorCode.ProductNotFound, "There is no product " + productId + ".");
            }

            Pay(player, new PlayerResource { Money = product.Price });
            var content = product.GetContent(new DefaultResourceProductContentProvider(server.Config.BasicPricesConfig, GetDayIncomeCash(server.Config, player)));
            switch (product.ResourceType)
            {
                case ResourceType.Cash:
                    player.Money += (Money)content;
                    break;
                case ResourceType.SkillPoints:
                    player.SkillPoints += (int)content;
                    break;
                default:
                    player.SoldierXP += (int)content;
                    break;
            }

            return new BuyProductResponseDTO { ProductId = productId, Balance = player.Money, SkillPoints = player.SkillPoints, SoldierXP = player.SoldierXP };
        }

        /// <summary>
        /// The amount of cash or skill points for its price in gold.
        /// </summary>
        private static PlayerResourcesDTO BuyResource(GameServer server, Player player, ResourceType resourceType, int amount)
        {
            var prices = server.Config.BasicPricesConfig;
            switch (resourceType)
            {
                case ResourceType.Cash:
                    Pay(player, new PlayerResource { Money = new Money(prices.GetCashPriceInGold(amount, GetDayIncomeCash(server.Config, player)), 0) });
                    player.Money += new Money(0, amount);
                    break;
                case ResourceType.SkillPoints:
                    Pay(player, new PlayerResource { Money = new Money(prices.GetSkillPointsPriceInGold(amount), 0) });
                    player.SkillPoints += amount;
                    break;
                default:
                    throw new ApiException(ApiErrorCode.ProductNotFound, resourceType + " is not sold for gold.");
            }

            return Resources<PlayerResourcesDTO>(player);
        }

        /// <summary>
        /// The provider's chests go to the inventory.
        /// </summary>
        private static SupplyChestsResponseDTO SupplyChests(GameServer server, Player player, string providerId)
        {
            var provider = TakeFromProvider(server, player, providerId);
            var chests = player.Inventory.SlotItems.OfType<ChestSlotItemDTO>().FirstOrDefault(item => item.ChestQuality == provider.ChestQuality);
            if (chests == null)
            {
                chests = new ChestSlotItemDTO { SlotIndex = player.Inventory.SlotItems.Count(), ChestQuality = provider.ChestQuality };
                player.Inventory.SlotItems = player.Inventory.SlotItems.Concat(new[] { chests }).ToList();
            }

            chests.ItemsCount += provider.ChestCount;
            var dto = Resources<SupplyChestsResponseDTO>(player);
            dto.ChestProgress = player.ChestProgress;
            dto.Inventory = player.Inventory;
            return dto;
        }

        /// <summary>
        /// The provider's chests are opened at once.
        /// </summary>
        private static BuyChestResponseDTO BuyChest(GameServer server, Player player, string providerId)
        {
            var provider = TakeFromProvider(server, player, providerId);
            var rewards = new List<PlayerReward>();
            for (int i = 0; i < provider.ChestCount; i++)
            {
                rewards.AddRange(Open(server, player, provider.ChestQuality));
            }

            return new BuyChestResponseDTO { Rewards = rewards, Player = player.ToDTO(server.Config) };
        }

        /// <summary>
        /// Opens one of the player's chests of the quality.
        /// </summary>
        private static CollectRewardOperationDTO OpenChest(GameServer server, Player player, ChestQuality quality)
        {
            var chests = player.Inventory.SlotItems.OfType<ChestSlotItemDTO>().FirstOrDefault(item => item.ChestQuality == quality && item.ItemsCount > 0);
            if (chests == null)
            {
                throw new ApiException(ApiErrorCode.CannotOpenChest, "The player has no " + quality + " chest.");
            }

            chests.ItemsCount--;
            var rewards = Open(server, player, quality);
            var dto = Resources<CollectRewardOperationDTO>(player);
            dto.Rewards = rewards;
            dto.Arsenal = player.ToDTO(server.Config).Arsenal;
            dto.VipSubscription = player.VipSubscription;
            return dto;
        }

        /// <summary>
        /// Bought while one runs, the subscription runs on for its duration at the discount price.
        /// </summary>
        private static VipSubscriptionOperationDTO BuyVipSubscription(GameServer server, Player player, string subscriptionId)
        {
            var subscription = server.Config.VipSubscriptionsConfig.FirstOrDefault(item => item.Id == subscriptionId);
            if (subscription == null)
            {
                throw new ApiException(ApiErrorCode.CannotBuyVipSubscription, "There is no VIP subscription " + subscriptionId + ".");
            }

            var current = player.VipSubscription;
            bool isActive = current != null && current.Timer.IsStarted && !current.Timer.IsCompleted;
            Pay(player, new PlayerResource { Money = isActive ? subscription.DiscountPrice : subscription.RegularPrice });
            var timer = new QuickTimer();
            timer.Start(subscription.Duration + (isActive ? current.Timer.RemainingTime : TimeSpan.Zero));
            player.VipSubscription = new VipSubscriptionDTO { Id = subscriptionId, Timer = timer };
            return GetVipSubscription(server, player);
        }

        private static VipSubscriptionOperationDTO GetVipSubscription(GameServer server, Player player)
        {
            var dto = Resources<VipSubscriptionOperationDTO>(player);
            dto.VipSubscription = player.VipSubscription;
            dto.RecruitingField = player.ToDTO(server.Config).RecruitingField;
            return dto;
        }

        /// <summary>
        /// The amount asked for, up to the most the configuration gives for a watched ad.
        /// </summary>
        private static ApplyAdRewardResponseDTO ApplyResourceAdReward(GameServer server, Player player, ResourceType resourceType, int amount)
        {
            var reward = new AdConfigurationBase(server.Config).GetResourceReward(resourceType, amount, GetDayIncomeCash(server.Config, player));
            Apply(server, player, reward);
            var dto = Resources<ApplyAdRewardResponseDTO>(player);
            dto.AdRewards = player.ToDTO(server.Config).AdRewards;
            return dto;
        }

        private static T Parse<T>(string value) where T : struct
        {
            T result;
            if (!Enum.TryParse(value, true, out result))
            {
                throw new ApiException(ApiErrorCode.ProductNotFound, "Unknown " + typeof(T).Name + " " + value + ".");
            }

            return result;
        }

        private static string Sign(string json)
        {
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(StoreKey)))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(json)));
            }
        }

        private static int GetDayIncomeCash(ClientConfig config, Player player)
        {
            var strongBox = config.MilitaryBaseConfig.Rooms.SelectMany(room => room.ImprovementsConfig).First(item => item.Name == RoomImprovementName.StrongBox);
            return (int)Math.Round(strongBox.GetParameter(player.Improvements[RoomImprovementName.StrongBox], RoomImprovementParameterName.Capacity));
        }

        private static T Resources<T>(Player player) where T : PlayerResourcesDTO, new()
        {
            return new T { Balance = player.Money, SkillPoints = player.SkillPoints, SoldierXP = player.SoldierXP };
        }

        private static void Pay(Player player, PlayerResource price)
        {
            if (!player.Money.IsEnough(price.Money) || player.SkillPoints < price.SkillPoints || player.SoldierXP < price.SoldierXP)
            {
                throw new ApiException(ApiErrorCode.NotEnoughMoney, "The player cannot pay " + price.Money + ".");
            }

            player.Money -= price.Money;
            player.SkillPoints -= price.SkillPoints;
            player.SoldierXP -= price.SoldierXP;
        }

        /// <summary>
        /// A provider gives when it is available: a limited free one once per PaidTimeout, a daily limited one
        /// also at most ChestLimit times a (UTC) day, a limited paid one once per AvailabilityInterval; it is paid
        /// its ChestPrice.
        /// </summary>
        private static ChestProviderConfig TakeFromProvider(GameServer server, Player player, string providerId)
        {
            var providers = server.Config.ChestProvidersConfig;
            var provider = providers.UnlimitedPaidChestProviders
                .Concat(providers.LimitedPaidChestProviders)
                .Concat(providers.LimitedFreeChestProviders)
                .Concat(providers.DailyLimitedFreeChestProviders)
                .FirstOrDefault(item => item.Id == providerId);
            if (provider == null)
            {
                throw new ApiException(ApiErrorCode.CannotSupplyChests, "There is no chest provider " + providerId + ".");
            }

            var now = DateTime.UtcNow;
            List<DateTime> supplies;
            if (!player.ChestSupplies.TryGetValue(providerId, out supplies))
            {
                supplies = player.ChestSupplies[providerId] = new List<DateTime>();
            }

            var limitedFree = provider as LimitedFreeChestProviderConfig;
            var daily = provider as DailyLimitedFreeChestProviderConfig;
            var limitedPaid = provider as LimitedPaidChestProviderConfig;
            var interval = limitedFree != null ? limitedFree.PaidTimeout : limitedPaid != null ? limitedPaid.AvailabilityInterval : TimeSpan.Zero;
            if (supplies.Any(time => now - time < interval) || (daily != null && supplies.Count(time => time.Date == now.Date) >= daily.ChestLimit))
            {
                throw new ApiException(ApiErrorCode.CannotSupplyChests, "The chest provider " + providerId + " is not available now.");
            }

            Pay(player, provider.ChestPrice);
            supplies.Add(now);
            return provider;
        }

        /// <summary>
        /// One of the quality's chests, chosen at random; each of its rewards packs drops by its DropChance one of
        /// its rewards, chosen by DropWeight. The rewards are given to the player.
        /// </summary>
        private static List<PlayerReward> Open(GameServer server, Player player, ChestQuality quality)
        {
            var config = server.Config;
            var chestId = config.ChestsQualityConfig.First(item => item.ChestQuality == quality).ChestsConfig.SelectRandom(server.Random);
            var rewards = new List<PlayerReward>();
            foreach (var packId in config.ChestsConfig.First(item => item.Id == chestId).RewardsPacksConfig)
            {
                var resources = config.ResourceRewardsPacksConfig.FirstOrDefault(item => item.Id == packId);
                var skills = config.SkillRewardsPacksConfig.FirstOrDefault(item => item.Id == packId);
                if (resources != null && server.Random.CheckChance(resources.DropChance))
                {
                    var drop = resources.ResourceRewardsConfig.SelectWeightedRandom(item => item.DropWeight, server.Random);
                    rewards.Add(new PlayerReward
                    {
                        Money = new Money(drop.Gold, config.BasicPricesConfig.GetGoldPriceInCash(drop.CashInGold, GetDayIncomeCash(config, player))),
                        SkillPoints = drop.SkillPoints,
                        SoldierXP = config.BasicPricesConfig.GetGoldPriceInSoldierXP(drop.SoldierXPInGold)
                    });
                }

                if (skills != null && server.Random.CheckChance(skills.DropChance))
                {
                    var drop = skills.SkillRewardsConfig.SelectWeightedRandom(item => item.DropWeight, server.Random);
                    var level = config.SkillLevelsConfig.First(item => item.Level == drop.SkillLevel);
                    var reward = new PlayerReward();
                    reward.Skills.Add(new[] { new SkillData { Name = drop.SkillName, Grade = level.Grade, Value = level.Points } });
                    rewards.Add(reward);
                }
            }

            foreach (var reward in rewards)
            {
                Apply(server, player, reward);
            }

            return rewards;
        }

        /// <summary>
        /// Adds the reward's money, skill points and soldier XP; its skills take free arsenal slots, or else wait a
        /// day among the arsenal's temporary skills.
        /// </summary>
        private static void Apply(GameServer server, Player player, PlayerReward reward)
        {
            player.Money += reward.Money;
            player.SkillPoints += reward.SkillPoints;
            player.SoldierXP += reward.SoldierXP;
            foreach (var skill in reward.Skills.SelectMany(group => group))
            {
                if (player.ArsenalSlots.Count < player.GetArsenalCapacity(server.Config))
                {
                    int index = Constants.ArsenalSlotsStartIndex;
                    while (player.ArsenalSlots.Any(slot => slot.Index == index))
                    {
                        index++;
                    }

                    player.ArsenalSlots.Add(new SkillSlotDTO { Index = index, Entity = skill, State = SlotState.Unlocked });
                }
                else
                {
                    player.ArsenalTemporarySkills.Add(new TemporaryItemDTO<SkillData> { Item = skill, RemainingTime = TimeSpan.FromDays(1) });
                }
            }
        }
    }
}
