// Stand-in for the game's server: the military base, the player's own requests, the inbox and the social features.
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.Common.Utils;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    /// <summary>
    /// All authorised. Military base (PUT): /api/militarybase/rooms/{room}/unlock and
    /// /api/militarybase/improvements/{improvement}/upgrade → RoomOperationDTO, /api/militarybase/strongbox/clean →
    /// StrongBoxOperationDTO. Player: GET /api/players/leaderboards → LeaderboardsDTO, GET /api/players/offers →
    /// OfferProgressDTO, GET /api/players/name/{name}/validate → ValidateNameResult, PUT /api/players/name/{name} →
    /// RenameResponseDTO, PUT /api/players/contexttutorial/{part}, /api/players/progress/reset[/decline],
    /// /api/players/gdpr/accept, /api/players/language/{language} (no content). Inbox: GET /api/notifications/inbox →
    /// NotificationDTO[] (items with "$type"), PUT /api/notifications/{id}/collect and /api/notifications/collectall →
    /// CollectNotificationResponseDTO. Social: GET /api/social/friends/stats → PlayerStats[], GET
    /// /api/social/friends/{vkId}/army → FriendSoldiersDTO, POST /api/social/friends/soldiers (network names) →
    /// FriendSoldierHelpDTO[], PUT /api/social/friends/{friendId}/soldiers/{soldierId}/help → SoldierInfo, PUT
    /// /api/social/joinVkGroup/{id} and /api/social/joinFacebookGroup/{id} → PlayerResourcesDTO. Ladders: GET
    /// /api/ladders/{id}/leaderboard → LadderLeaderboard. A player's friends are the players whose VK ids its last VK
    /// sign-in sent.
    /// </summary>
    public static class BaseRoutes
    {
        private const int MinNameLength = 3;

        private static readonly JsonSerializer TypedSerializer = JsonSerializer.Create(new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto });

        /// <summary>
        /// What a progress reset keeps: the account, its social links and what the player collected or bought.
        /// </summary>
        private static readonly string[] KeptOnReset =
        {
            "Id", "DeviceId", "AuthToken", "Name", "Country", "RegistrationDate", "RenamesCount", "SocialIds", "RelinksCount",
            "VkFriends", "SocialGroups", "Notifications", "VipSubscription", "IAPCount", "IAPTotalUSD", "IsGDPRAccepted", "Language"
        };

        public static void Map(GameServer server)
        {
            server.Map("PUT", "/api/militarybase/rooms/{room}/unlock", (context, player) => UnlockRoom(server, player, ParseName<RoomName>(context["room"])));
            server.Map("PUT", "/api/militarybase/improvements/{improvement}/upgrade", (context, player) => UpgradeImprovement(server, player, ParseName<RoomImprovementName>(context["improvement"])));
            server.Map("PUT", "/api/militarybase/strongbox/clean", (context, player) => CleanStrongBox(server, player));

            server.Map("GET", "/api/players/leaderboards", (context, player) => GetLeaderboards(server, player));
            server.Map("GET", "/api/players/offers", (context, player) => player.OfferProgress);
            server.Map("GET", "/api/players/name/{name}/validate", (context, player) => ValidateName(server, player, context["name"]));
            server.Map("PUT", "/api/players/name/{name}", (context, player) => ChangeName(server, player, context["name"]));
            server.Map("PUT", "/api/players/contexttutorial/{part}", (context, player) => AddContextTutorialPart(server, player, context["part"]));
            server.Map("PUT", "/api/players/progress/reset", (context, player) => ResetProgress(server, player));
            server.Map("PUT", "/api/players/progress/reset/decline", (context, player) => null);
            server.Map("PUT", "/api/players/gdpr/accept", (context, player) => AcceptGDPR(player));
            server.Map("PUT", "/api/players/language/{language}", (context, player) => SetLanguage(player, context["language"]));

            server.Map("GET", "/api/notifications/inbox", (context, player) => JArray.FromObject(player.Notifications, TypedSerializer));
            server.Map("PUT", "/api/notifications/collectall", (context, player) => Collect(server, player, player.Notifications.OfType<CollectableNotificationDTO>().Where(item => !item.IsCollected).ToList()));
            server.Map("PUT", "/api/notifications/{id}/collect", (context, player) => Collect(server, player, new[] { FindUncollected(player, context["id"]) }));

            server.Map("GET", "/api/social/friends/stats", (context, player) => GetFriends(server, player).Select(ToStats).ToArray());
            server.Map("GET", "/api/social/friends/{vkId}/army", (context, player) => new FriendSoldiersDTO { Soldiers = FindFriend(server, player, friend => GetVkId(friend) == context["vkId"]).Soldiers });
            server.Map("POST", "/api/social/friends/soldiers", (context, player) => GetFriendsSoldiersHelp(server, player, context.ReadBody<string[]>()));
            server.Map("PUT", "/api/social/friends/{friendId}/soldiers/{soldierId}/help", (context, player) => UseFriendSoldier(server, player, FindFriend(server, player, friend => friend.Id == context["friendId"]), context.GetInt("soldierId")));
            server.Map("PUT", "/api/social/joinVkGroup/{id}", (context, player) => JoinGroup(server, player, SocialConnectionName.Vk, server.Config.SocialConfig.VkGroupsToJoin, context["id"]));
            server.Map("PUT", "/api/social/joinFacebookGroup/{id}", (context, player) => JoinGroup(server, player, SocialConnectionName.Facebook, server.Config.SocialConfig.FacebookGroupsToJoin, context["id"]));

            server.Map("GET", "/api/ladders/{id}/leaderboard", (context, player) => GetLadderLeaderboard(server, player, context["id"]));
        }

        /// <summary>
        /// The consumer takes a soldier of its friend into battle, once a SocialConfig.FriendSoldierHelpInterval per
        /// friend; the friend gets a notification paying SocialConfig.FriendsSoldierHelpSkillPointsReward. Answers the
        /// soldier as it fights on the consumer's side. Public so that a test can play the friend's request.
        /// </summary>
        public static SoldierInfo UseFriendSoldier(GameServer server, Player consumer, Player friend, int soldierId)
        {
            var soldier = friend.Soldiers.FirstOrDefault(item => item.Id == soldierId);
            if (soldier == null)
            {
                throw new ApiException(ApiErrorCode.SoldierNotFound, "The friend has no such soldier.");
            }

            if (!CanUseHelp(server, consumer, friend))
            {
                throw new ApiException(ApiErrorCode.CannotUseFriendSoldierHelp, "The friend's help was used too recently.");
            }

            var social = server.Config.SocialConfig;
            consumer.FriendSoldierHelps[friend.Id] = DateTime.UtcNow;
            friend.Notifications.Add(new FriendSoldierHelpNotificationDTO
            {
                Id = Guid.NewGuid().ToString("N"),
                CreatedAt = DateTime.UtcNow,
                ConsumerVkId = GetVkId(consumer),
                ConsumerGameRating = consumer.GameRating,
                SkillPointsReward = social.FriendsSoldierHelpSkillPointsReward
            });

            var skills = new SkillConfigurationBase(server.Config);
            int maxHealth = new SoldierConfigurationBase(server.Config).GetMaxHealth(soldier.HealthPoints);
            var info = new SoldierInfo(new SoldierIdentity(soldier.Id, Camp.Attacker))
            {
                FriendSoldierHelp = new FriendSoldierHelpInfo(null, GetVkId(friend), null, null, null, soldier.Id),
                FullName = soldier.FullName,
                Class = soldier.Class,
                Grade = soldier.Grade,
                Genome = soldier.Genome,
                StartLevel = soldier.Level,
                StartExperience = soldier.Experience,
                Experience = soldier.Experience,
                Attack = soldier.Attack,
                Defense = soldier.Defense,
                Accuracy = soldier.Accuracy,
                HealthPoints = soldier.HealthPoints,
                MaxHealth = maxHealth,
                Health = maxHealth
            };
            foreach (var slot in soldier.SkillSlots.Where(item => item.Entity != null))
            {
                info.AddSkill(new SkillInfo { Name = slot.Entity.Name, Level = skills.GetLevel(slot.Entity.Grade, slot.Entity.Value), Value = slot.Entity.Value, SlotIndex = slot.Index });
            }

            return info;
        }

        /// <summary>
        /// A room is locked while the player has none of its improvements. Unlocking gives each its initial level
        /// for the cost the configuration gives that level.
        /// </summary>
        private static RoomOperationDTO UnlockRoom(GameServer server, Player player, RoomName roomName)
        {
            var room = server.Config.MilitaryBaseConfig.GetRoomConfig(roomName);
            if (room == null || room.ImprovementsConfig.Any(item => player.Improvements.ContainsKey(item.Name)))
            {
                throw new ApiException(ApiErrorCode.CannotUpgradeRoomImprovement, "The room " + roomName + " cannot be unlocked.");
            }

            Pay(player, room.ImprovementsConfig.Aggregate(Money.Zero, (sum, item) => sum + item.GetUpgradeCost(item.InitialLevel)));
            foreach (var improvement in room.ImprovementsConfig)
            {
                player.Improvements[improvement.Name] = improvement.InitialLevel;
            }

            return RoomAnswer(server, player, roomName);
        }

        /// <summary>
        /// Raises the improvement one level, for the cost the configuration gives the level reached, once the
        /// improvement that level requires has the required level.
        /// </summary>
        private static RoomOperationDTO UpgradeImprovement(GameServer server, Player player, RoomImprovementName name)
        {
            var room = server.Config.MilitaryBaseConfig.Rooms.FirstOrDefault(item => item.GetImprovementConfiguration(name) != null);
            int level;
            if (room == null || !player.Improvements.TryGetValue(name, out level) || level >= room.GetImprovementConfiguration(name).MaxLevel)
            {
                throw new ApiException(ApiErrorCode.CannotUpgradeRoomImprovement, "The improvement " + name + " cannot be upgraded.");
            }

            var improvement = room.GetImprovementConfiguration(name);
            var required = improvement.GetImprovementRequiredForUpgrade(level + 1);
            int requiredLevel;
            if (required.HasValue && (!player.Improvements.TryGetValue(required.Value, out requiredLevel) || requiredLevel < improvement.GetImprovementLevelRequiredForUpgrade(level + 1)))
            {
                throw new ApiException(ApiErrorCode.CannotUpgradeRoomImprovement, "The improvement " + name + " needs " + required.Value + " upgraded first.");
            }

            Pay(player, improvement.GetUpgradeCost(level + 1));
            player.Improvements[name] = level + 1;
            return RoomAnswer(server, player, room.Name);
        }

        /// <summary>
        /// The strong box fills with its Capacity in cash a day and holds no more than that; cleaning moves the cash
        /// to the balance.
        /// </summary>
        private static StrongBoxOperationDTO CleanStrongBox(GameServer server, Player player)
        {
            var now = DateTime.UtcNow;
            var strongBox = server.Config.MilitaryBaseConfig.Rooms.SelectMany(room => room.ImprovementsConfig).First(item => item.Name == RoomImprovementName.StrongBox);
            double capacity = strongBox.GetParameter(player.Improvements[RoomImprovementName.StrongBox], RoomImprovementParameterName.Capacity);
            player.Money += new Money(0, (int)Math.Min(capacity, capacity * (now - player.StrongBoxLastCollect).TotalDays));
            player.StrongBoxLastCollect = now;
            return new StrongBoxOperationDTO
            {
                Balance = player.Money,
                SkillPoints = player.SkillPoints,
                SoldierXP = player.SoldierXP,
                StrongBox = new StrongBoxDTO { LastCollect = now }
            };
        }

        /// <summary>
        /// Every player, the players of the asking player's rank and those of its country, each by rating.
        /// </summary>
        private static LeaderboardsDTO GetLeaderboards(GameServer server, Player player)
        {
            var rank = GetRank(server.Config, player.GameRating);
            return new LeaderboardsDTO
            {
                GlobalLeaderboard = ByRating(server.Players).Select(ToStatsDTO).ToList(),
                RankLeaderboard = ByRating(server.Players.Where(item => GetRank(server.Config, item.GameRating) == rank)).Select(ToStatsDTO).ToList(),
                LocalLeaderboard = ByRating(server.Players.Where(item => item.Country == player.Country)).Select(ToStatsDTO).ToList()
            };
        }

        /// <summary>
        /// A name is valid when, without surrounding spaces, it has MinNameLength characters or more and no other
        /// player has it (in any case). The result names the name as it would be kept.
        /// </summary>
        private static ValidateNameResult ValidateName(GameServer server, Player player, string name)
        {
            var trimmed = name.Trim();
            bool isTaken = server.Players.Any(item => item != player && string.Equals(item.Name, trimmed, StringComparison.OrdinalIgnoreCase));
            return new ValidateNameResult(trimmed.Length >= MinNameLength && !isTaken, trimmed);
        }

        /// <summary>
        /// Renames the army to a valid name (CannotRename otherwise) for BasicPricesConfig's price of this rename.
        /// </summary>
        private static RenameResponseDTO ChangeName(GameServer server, Player player, string name)
        {
            var result = ValidateName(server, player, name);
            if (!result.IsValid)
            {
                throw new ApiException(ApiErrorCode.CannotRename, "The name " + result.ResultName + " is too short or taken.");
            }

            Pay(player, server.Config.BasicPricesConfig.GetPlayerRenamePrice(player.RenamesCount + 1));
            player.RenamesCount++;
            player.Name = result.ResultName;
            return new RenameResponseDTO { ChangedName = player.Name, Balance = player.Money, SkillPoints = player.SkillPoints, SoldierXP = player.SoldierXP };
        }

        /// <summary>
        /// Adds a part of the configuration's context tutorial to the player's progress once.
        /// </summary>
        private static object AddContextTutorialPart(GameServer server, Player player, string part)
        {
            if (server.Config.ContextTutorialConfig.All(config => config.Name != part))
            {
                throw new ApiException(ApiErrorCode.CannotUpdateContextTutorialProgress, "There is no context tutorial part " + part + ".");
            }

            if (!player.ContextTutorialProgress.Contains(part))
            {
                player.ContextTutorialProgress.Add(part);
            }

            return null;
        }

        private static object AcceptGDPR(Player player)
        {
            player.IsGDPRAccepted = true;
            return null;
        }

        private static object SetLanguage(Player player, string language)
        {
            player.Language = language;
            return null;
        }

        /// <summary>
        /// The player starts again as a newly registered one, keeping what KeptOnReset names.
        /// </summary>
        private static object ResetProgress(GameServer server, Player player)
        {
            var fresh = PlayerFactory.Create(new RegisterRequestDTO { DeviceId = player.DeviceId, ArmyName = player.Name, Country = player.Country }, server.Config, server.Random);
            foreach (var property in typeof(Player).GetProperties().Where(item => item.CanWrite && !KeptOnReset.Contains(item.Name)))
            {
                property.SetValue(player, property.GetValue(fresh));
            }

            return null;
        }

        private static CollectableNotificationDTO FindUncollected(Player player, string id)
        {
            var notification = player.Notifications.FirstOrDefault(item => item.Id == id) as CollectableNotificationDTO;
            if (notification == null)
            {
                throw new ApiException(ApiErrorCode.NotificationNotFound, "No notification " + id + " to collect.");
            }

            if (notification.IsCollected)
            {
                throw new ApiException(ApiErrorCode.NotificationAlreadyCollected, "The notification " + id + " is already collected.");
            }

            return notification;
        }

        /// <summary>
        /// Pays each notification's reward: a friend's help its skill points, a ladder result its money, skill
        /// points and soldier XP.
        /// </summary>
        private static CollectNotificationResponseDTO Collect(GameServer server, Player player, IEnumerable<CollectableNotificationDTO> notifications)
        {
            foreach (var notification in notifications)
            {
                var friendHelp = notification as FriendSoldierHelpNotificationDTO;
                if (friendHelp != null)
                {
                    player.SkillPoints += friendHelp.SkillPointsReward;
                }

                var ladderResult = notification as LadderResultNotificationDTO;
                if (ladderResult != null && ladderResult.LadderReward != null)
                {
                    player.Money += ladderResult.LadderReward.Money;
                    player.SkillPoints += ladderResult.LadderReward.SkillPoints;
                    player.SoldierXP += ladderResult.LadderReward.SoldierXP;
                }

                notification.IsCollected = true;
            }

            return new CollectNotificationResponseDTO
            {
                Balance = player.Money,
                SkillPoints = player.SkillPoints,
                SoldierXP = player.SoldierXP,
                Arsenal = player.ToDTO(server.Config).Arsenal,
                VipSubscription = player.VipSubscription
            };
        }

        /// <summary>
        /// The soldiers of the fighting squads of the friends whose help may be used now, when VK is among the
        /// networks asked for.
        /// </summary>
        private static FriendSoldierHelpDTO[] GetFriendsSoldiersHelp(GameServer server, Player player, string[] networks)
        {
            if (networks == null || !networks.Contains("VK"))
            {
                return new FriendSoldierHelpDTO[0];
            }

            return GetFriends(server, player)
                .Where(friend => CanUseHelp(server, player, friend))
                .SelectMany(friend => friend.Soldiers.Where(soldier => soldier.IsFighter).Select(soldier => new FriendSoldierHelpDTO { FriendId = friend.Id, FriendVkId = GetVkId(friend), FriendSoldier = soldier }))
                .ToArray();
        }

        /// <summary>
        /// Pays SocialConfig.GroupJoinReward for a group of the network's list, once per group.
        /// </summary>
        private static PlayerResourcesDTO JoinGroup(GameServer server, Player player, SocialConnectionName network, IEnumerable<string> groupsToJoin, string groupId)
        {
            List<string> joined;
            if (!player.SocialGroups.TryGetValue(network, out joined))
            {
                joined = player.SocialGroups[network] = new List<string>();
            }

            if (!groupsToJoin.Contains(groupId) || joined.Contains(groupId))
            {
                throw new ApiException(ApiErrorCode.CannotJoinGroup, "The group " + groupId + " pays no reward.");
            }

            joined.Add(groupId);
            player.Money += server.Config.SocialConfig.GroupJoinReward;
            return new PlayerResourcesDTO { Balance = player.Money, SkillPoints = player.SkillPoints, SoldierXP = player.SoldierXP };
        }

        /// <summary>
        /// The players of the ladder by the level they reached in it; the rank is the asking player's.
        /// </summary>
        private static LadderLeaderboard GetLadderLeaderboard(GameServer server, Player player, string ladderId)
        {
            return new LadderLeaderboard
            {
                Rank = GetRank(server.Config, player.GameRating),
                LadderRewardGroups = new List<KeyValuePair<int, PlayerReward>>(),
                Leaderboard = server.Players
                    .SelectMany(item => item.LadderProgress.Missions.Where(ladder => ladder.LadderId == ladderId).Select(ladder => new LadderParticipantStats
                    {
                        PlayerId = item.Id,
                        PlayerName = item.Name,
                        LadderLevel = ladder.Level,
                        LadderBattlesCount = ladder.BattlesCount
                    }))
                    .OrderByDescending(item => item.LadderLevel)
                    .ToList()
            };
        }

        private static T ParseName<T>(string value) where T : struct
        {
            T name;
            if (!Enum.TryParse(value, true, out name))
            {
                throw new ApiException(ApiErrorCode.CannotUpgradeRoomImprovement, "Unknown name " + value + ".");
            }

            return name;
        }

        private static void Pay(Player player, Money price)
        {
            if (!player.Money.IsEnough(price))
            {
                throw new ApiException(ApiErrorCode.NotEnoughMoney, "The player cannot pay " + price + ".");
            }

            player.Money -= price;
        }

        private static RoomOperationDTO RoomAnswer(GameServer server, Player player, RoomName roomName)
        {
            return new RoomOperationDTO
            {
                Room = player.ToDTO(server.Config).MilitaryBase.Rooms.First(room => room.Name == roomName),
                Balance = player.Money,
                SkillPoints = player.SkillPoints,
                SoldierXP = player.SoldierXP
            };
        }

        private static IEnumerable<Player> GetFriends(GameServer server, Player player)
        {
            return ByRating(server.Players.Where(item => item != player && player.VkFriends.Any(id => id.ToString() == GetVkId(item))));
        }

        private static Player FindFriend(GameServer server, Player player, Func<Player, bool> match)
        {
            var friend = GetFriends(server, player).FirstOrDefault(match);
            if (friend == null)
            {
                throw new ApiException(ApiErrorCode.FriendArmyNotFound, "No such friend.");
            }

            return friend;
        }

        private static bool CanUseHelp(GameServer server, Player player, Player friend)
        {
            DateTime used;
            return !player.FriendSoldierHelps.TryGetValue(friend.Id, out used) || DateTime.UtcNow - used >= server.Config.SocialConfig.FriendSoldierHelpInterval;
        }

        private static IEnumerable<Player> ByRating(IEnumerable<Player> players)
        {
            return players.OrderByDescending(item => item.GameRating).ThenByDescending(item => item.BattlesStats.BattlesWon);
        }

        /// <summary>
        /// The highest rank whose game rating is reached.
        /// </summary>
        private static PlayerRank GetRank(ClientConfig config, int gameRating)
        {
            var rank = config.RanksConfig.Where(item => item.GameRating <= gameRating).OrderBy(item => item.GameRating).LastOrDefault();
            return rank != null ? rank.Rank : PlayerRankUtils.First();
        }

        private static string GetVkId(Player player)
        {
            string id;
            return player.SocialIds.TryGetValue(SocialConnectionName.Vk, out id) ? id : null;
        }

        private static PlayerStats ToStats(Player player, int index)
        {
            return new PlayerStats
            {
                Position = index + 1,
                PlayerId = player.Id,
                PlayerName = player.Name,
                Country = player.Country,
                BattlesWon = player.BattlesStats.BattlesWon,
                GameRating = player.GameRating,
                VkId = long.Parse(GetVkId(player))
            };
        }

        private static PlayerStatsDTO ToStatsDTO(Player player)
        {
            string facebookId;
            player.SocialIds.TryGetValue(SocialConnectionName.Facebook, out facebookId);
            return new PlayerStatsDTO
            {
                PlayerId = player.Id,
                PlayerName = player.Name,
                Country = player.Country,
                BattlesWon = player.BattlesStats.BattlesWon,
                GameRating = player.GameRating,
                VkId = GetVkId(player),
                FacebookId = facebookId
            };
        }
    }
}
