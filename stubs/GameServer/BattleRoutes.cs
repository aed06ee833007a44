// Stand-in for the game's server: raids, revenge and missions, the preparation between waves, battle reports and replays.
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.PocketTroopers.GameMechanics;
using Dranera.PocketTroopers.GameMechanics.Configuration;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Server
{
    /// <summary>
    /// An initiate prepares a battle (Player.BattlePreparingState, the opponent as the Defender squad); PUT
    /// /api/battles/{kind}/continue fights its next wave and PUT /api/battles/leave gives it up. A player fights one
    /// battle at a time, so the kind in the URL only names the client's component. Each wave is simulated by 004 from
    /// the two squads and the default targets sent. The player's squad is the army's fighters in squad order, with the
    /// consumables of the BattleHealing, BattleResurrection and AirStrike improvements; no skill name of the
    /// configuration is one the simulation implements, so the soldiers fight with its basic actions (a soldier who dies
    /// loses skills by the squad's rating all the same, see LoseSkills). Raid opponents are the other players, then
    /// generated armies ("bot-1", "bot-2", ...); a player whose defence is lost gets a shield.
    /// </summary>
    public static class BattleRoutes
    {
        private const int OpponentsCount = 3;

        private const string BotPrefix = "bot-";

        private static readonly TimeSpan PreparationTime = TimeSpan.FromMinutes(1);

        private static readonly TimeSpan ShieldTime = TimeSpan.FromHours(4);

        private static readonly TimeSpan LadderTime = TimeSpan.FromDays(1);

        public static void Map(GameServer server)
        {
            var config = server.Config;
            server.Map("GET", "/api/battles/raid/opponents", (context, player) => GetOpponents(server, player));
            server.Map("PUT", "/api/battles/raid/opponents/{id}/reroll", (context, player) => RerollOpponent(server, player, context["id"]));
            server.Map("GET", "/api/players/opponent/{id}", (context, player) => ToRaidOpponent(config, player, FindUnshielded(server, context["id"])));
            server.Map("POST", "/api/battles/raid/initiate/{id}/{location}", (context, player) =>
                InitiatePvP(config, player, BattleType.Simple, context["id"], FindUnshielded(server, context["id"]), (BattleLocationName)Enum.Parse(typeof(BattleLocationName), context["location"])));
            server.Map("POST", "/api/battles/revenge/initiate/{battleId}", (context, player) => InitiateRevenge(server, player, context["battleId"]));

            server.Map("POST", "/api/battles/campaign/initiate", (context, player) =>
                InitiateMission(config, player, BattleType.CampaignMission, Find(player.CampaignProgress.Missions, player.CampaignProgress.IsCompleted ? null : player.CampaignProgress.MissionId, ApiErrorCode.MissionNotFound)));
            server.Map("POST", "/api/battles/farm/initiate/{id}", (context, player) =>
                InitiateMission(config, player, BattleType.FarmMission, Find(player.FarmProgress.Missions, context["id"], ApiErrorCode.FarmNotFound)));
            server.Map("POST", "/api/battles/boss/initiate/{id}", (context, player) =>
                InitiateMission(config, player, BattleType.BossMission, Find(player.BossProgress.Missions.Select(boss => boss.Mission), context["id"], ApiErrorCode.BossNotFound)));
            server.Map("POST", "/api/battles/dailyboss/initiate/{bossId}/{stage}", (context, player) =>
                InitiateMission(config, player, BattleType.DailyBossMission, Find(player.DailyBossProgress.Missions, GetDailyBossMissionId(config, player, context["bossId"], context.GetInt("stage")), ApiErrorCode.MissionNotFound)));
            server.Map("POST", "/api/battles/ladder/initiate/{ladderId}", (context, player) =>
                InitiateMission(config, player, BattleType.LadderMission, Find(player.LadderProgress.Missions.Where(ladder => ladder.LadderId == context["ladderId"]).Select(ladder => ladder.Mission), context["ladderId"], ApiErrorCode.MissionNotFound)));
            server.Map("POST", "/api/battles/vipcampaign/initiate/{id}", (context, player) =>
                InitiateMission(config, player, BattleType.VipCampaignMission, Find(player.VipCampaignProgress.MissionsInfo.Missions, context["id"], ApiErrorCode.MissionNotFound)));
            server.Map("POST", "/api/battles/vip/initiate/{id}", (context, player) =>
                InitiateMission(config, player, BattleType.VipCampaignMission, Find(player.VipCampaignProgress.MissionsInfo.Missions, context["id"], ApiErrorCode.VipMissionNotFound)));

            server.Map("PUT", "/api/battles/{kind}/continue", (context, player) => Continue(server, player, context.ReadBody<ContinueBattleRequestDTO>()));
            server.Map("PUT", "/api/battles/leave", (context, player) => Leave(config, player));

            server.Map("PUT", "/api/battles/soldier/{id}/heal", (context, player) => Heal(player, context.GetInt("id")));
            server.Map("PUT", "/api/battles/soldier/{id}/resurrect", (context, player) => Resurrect(player, context.GetInt("id")));
            server.Map("PUT", "/api/battles/target/{id}/airstrike", (context, player) => SetAirStrike(config, player, context.GetInt("id")));
            server.Map("PUT", "/api/battles/airstrike/reset", (context, player) => ResetAirStrike(player));
            server.Map("PUT", "/api/battles/airstrike/refill", (context, player) =>
                Refill(player, squad => squad.AirStrikeAction, config.BasicPricesConfig.BattleAirStrikeRefillPrice, ApiErrorCode.CannotRefillBattleAirStrikes));
            server.Map("PUT", "/api/battles/resurrections/refill", (context, player) =>
                Refill(player, squad => squad.ResurrectionAction, config.BasicPricesConfig.BattleResurrectionRefillPrice, ApiErrorCode.CannotRefillBattleResurrections));
            server.Map("PUT", "/api/battles/healings/refill", (context, player) =>
                Refill(player, squad => squad.HealingAction, config.BasicPricesConfig.BattleHealingRefillPrice, ApiErrorCode.CannotRefillBattleHealings));

            server.Map("GET", "/api/notifications/battleReports", (context, player) => player.BattleReports.Skip(Math.Max(0, player.BattleReports.Count - config.GameConfig.BattleReportsLimit)).ToArray());
            server.Map("GET", "/api/battles/replay/{battleId}", (context, player) => Replay(player, context["battleId"]));
            server.Map("PUT", "/api/battles/defensereward/collect/{battleId}", (context, player) => CollectDefenseReward(player, context["battleId"]));
        }

        /// <summary>
        /// Puts the missions of ConfigBuilder.BuildMissions on offer to a new player: the campaign from its first
        /// mission, the farm, the boss, the daily boss's stages, the ladder and the VIP campaign missions (which the
        /// client's VIP missions are too).
        /// </summary>
        public static void OfferMissions(Player player, ClientConfig config)
        {
            var missions = ConfigBuilder.BuildMissions(config);
            var campaign = config.CampaignsConfig.First();
            player.CampaignProgress = new CampaignProgressDTO { MissionsVersion = campaign.Version, Name = campaign.Name, MissionId = missions["campaign"][0].Id, Missions = missions["campaign"] };
            player.FarmProgress = new FarmProgressDTO { MissionsVersion = 1, Missions = missions["farm"] };
            player.BossProgress = new BossProgressDTO
            {
                MissionsVersion = 1,
                Missions = missions["boss"].Select(mission => new BossOpponentDTO { Mission = mission, Timer = Started(config.BossMissionConfig.MissionDuration) }).ToList()
            };
            player.DailyBossProgress.MissionsVersion = 1;
            player.DailyBossProgress.ScheduledBosses = config.DailyBossMissionsConfig.OpponentsConfig
                .Select(boss => new DailyBossOpponentDTO { Id = boss.BossId, ActivityTimer = Started(boss.Duration), VisibilityTimer = Started(boss.Duration) })
                .ToList();
            player.DailyBossProgress.Missions = missions["dailyboss"];
            player.LadderProgress = new LadderProgressDTO
            {
                IsInitialized = true,
                MissionsVersion = 1,
                Missions = missions["ladder"].Select(mission => new LadderOpponentDTO { LadderId = mission.Id, Name = mission.Name, Level = mission.Level, Mission = mission, Timer = Started(LadderTime) }).ToList()
            };
            player.VipCampaignProgress.IsInitialized = true;
            player.VipCampaignProgress.MissionsInfo = new VipCampaignMissionsInfoDTO { MissionsVersion = 1, Missions = missions["vipcampaign"] };
        }

        /// <summary>
        /// The first opponents not yet offered: other players, then generated armies.
        /// </summary>
        private static RaidOpponentDTO[] GetOpponents(GameServer server, Player player)
        {
            var ids = new List<string>();
            while (ids.Count < OpponentsCount)
            {
                ids.Add(GetNewOpponentId(server, player, ids));
            }

            player.RaidProgress.Opponents = ids;
            return ids.Select(id => ToRaidOpponent(server.Config, player, FindOpponent(server, id))).ToArray();
        }

        private static RaidOpponentDTO RerollOpponent(GameServer server, Player player, string opponentId)
        {
            var ids = player.RaidProgress.Opponents.ToList();
            int index = ids.IndexOf(opponentId);
            if (index < 0)
            {
                throw new ApiException(ApiErrorCode.CannotRerollOpponent, "The opponent is not on offer.");
            }

            ids[index] = GetNewOpponentId(server, player, ids);
            player.RaidProgress.Opponents = ids;
            return ToRaidOpponent(server.Config, player, FindOpponent(server, ids[index]));
        }

        private static string GetNewOpponentId(GameServer server, Player player, IList<string> offered)
        {
            var other = server.Players.FirstOrDefault(item => item != player && !offered.Contains(item.Id));
            return other != null ? other.Id : Enumerable.Range(1, offered.Count + 1).Select(number => BotPrefix + number).First(id => !offered.Contains(id));
        }

        /// <summary>
        /// A player, or the army generated for a "bot-n" id (the same army for the same id); null when there is none.
        /// </summary>
        private static Player FindOpponent(GameServer server, string id)
        {
            int number;
            if (id.StartsWith(BotPrefix) && int.TryParse(id.Substring(BotPrefix.Length), out number))
            {
                var bot = PlayerFactory.Create(new RegisterRequestDTO { DeviceId = id, ArmyName = "Army " + number }, server.Config, new DefaultRandomService(number));
                bot.Id = id;
                return bot;
            }

            return server.Players.FindById(id);
        }

        private static Player FindUnshielded(GameServer server, string id)
        {
            var opponent = FindOpponent(server, id);
            if (opponent == null)
            {
                throw new ApiException(ApiErrorCode.OpponentNotFound, "There is no such opponent.");
            }

            if (opponent.ShieldEnd > DateTime.UtcNow)
            {
                throw new ApiException(ApiErrorCode.OpponentHasShield, "The opponent has a shield.");
            }

            return opponent;
        }

        /// <summary>
        /// The reward the player wins by beating the opponent: the money base and attacker rating of the player's rank.
        /// </summary>
        private static RaidOpponentDTO ToRaidOpponent(ClientConfig config, Player player, Player opponent)
        {
            var rank = GetRank(config, player.GameRating);
            return new RaidOpponentDTO
            {
                Id = opponent.Id,
                Name = opponent.Name,
                GameRating = opponent.GameRating,
                Soldiers = GetFighters(opponent).ToList(),
                PossibleReward = new PlayerReward { Money = rank.MoneyRewardBase, GameRating = rank.AttackerGameRatingWin },
                HasShield = opponent.ShieldEnd > DateTime.UtcNow
            };
        }

        /// <summary>
        /// Revenge is taken for a defence, once, on the attacker; the battle's MissionId is the defence's battle id.
        /// </summary>
        private static BattlePreparingStateDTO InitiateRevenge(GameServer server, Player player, string battleId)
        {
            var report = player.BattleReports.FirstOrDefault(item => item.BattleId == battleId && !item.IsAttacker && item.RevengeStatus == RevengeStatus.Open);
            if (report == null)
            {
                throw new ApiException(ApiErrorCode.CannotTakeRevenge, "There is no defence to take revenge for.");
            }

            return InitiatePvP(server.Config, player, BattleType.Revenge, battleId, FindUnshielded(server, report.OpponentId), player.Battles[battleId].LocationBack.LocationName);
        }

        /// <summary>
        /// For a raid the battle's MissionId is the opponent's id.
        /// </summary>
        private static BattlePreparingStateDTO InitiatePvP(ClientConfig config, Player player, BattleType battleType, string missionId, Player opponent, BattleLocationName location)
        {
            var defenders = GetFighters(opponent).Select(soldier => ToSoldierInfo(soldier, new SoldierIdentity(soldier.Id, Camp.Defender), soldier.Experience, config));
            return Initiate(config, player, battleType, missionId, 1, location, new SquadInfo(opponent.Name, Camp.Defender, opponent.GameRating, 0), defenders);
        }

        private static BattlePreparingStateDTO InitiateMission(ClientConfig config, Player player, BattleType battleType, MissionSummaryDTO mission)
        {
            return Initiate(config, player, battleType, mission.Id, mission.Enemies.Count(), BattleLocationName.MultiwaveDesert, new SquadInfo(mission.Name, Camp.Defender, 0, mission.Level), GetEnemies(mission, 0, config));
        }

        private static BattlePreparingStateDTO Initiate(ClientConfig config, Player player, BattleType battleType, string missionId, int wavesCount, BattleLocationName location, SquadInfo defender, IEnumerable<SoldierInfo> defenders)
        {
            Func<RoomImprovementName, int> count = name => (int)GetImprovement(config, name).GetParameter(player.Improvements[name], RoomImprovementParameterName.Count);
            var friendsHelp = config.SocialConfig.FriendsSoldiersHelpCountsConfig.FirstOrDefault(item => item.BattleType == battleType);
            var consumables = new BattleConsumableActionsData(count(RoomImprovementName.BattleHealing), count(RoomImprovementName.BattleResurrection), count(RoomImprovementName.AirStrike), friendsHelp != null ? friendsHelp.Count : 0);
            var battleInfo = new BattleInfo();
            battleInfo.PlaceSquad(
                new SquadInfo(player.Name, Camp.Attacker, player.GameRating, 0, consumables),
                GetFighters(player).Select(soldier => ToSoldierInfo(soldier, new SoldierIdentity(soldier.Id, Camp.Attacker), soldier.Experience, config)).ToList());
            battleInfo.PlaceSquad(defender, defenders.ToList());

            player.BattlePreparingState = new BattlePreparingStateDTO
            {
                BattleType = battleType,
                LocationBack = new BattleLocationBack(location),
                BattleInfo = battleInfo,
                MissionId = missionId,
                WavesCount = wavesCount,
                CurrentReward = new PlayerReward(),
                PreparingTimer = Started(PreparationTime)
            };
            return player.BattlePreparingState;
        }

        /// <summary>
        /// Dead soldiers that were not resurrected stay out of the wave; the air strike set for it is used up. The
        /// soldiers' experience and kills go to the army. A won wave that is not the last one is followed by the next
        /// wave's state; otherwise the battle ends: a won mission gives its reward (the campaign goes on to its next
        /// mission), a raid or revenge changes both players' ratings and reports.
        /// </summary>
        private static PlayerBattleDTO Continue(GameServer server, Player player, ContinueBattleRequestDTO request)
        {
            var state = player.BattlePreparingState;
            if (state == null)
            {
                throw new ApiException(ApiErrorCode.CannotContinueBattle, "No battle is being prepared.");
            }

            var squad = state.BattleInfo.AttackerSquad;
            squad.RemoveDeadSoldiers();
            squad.ResetDefaultTargets();
            foreach (var target in request.DefaultTargets)
            {
                var soldier = squad.GetSoldier(new SoldierIdentity(target.Key, Camp.Attacker));
                if (soldier == null || state.BattleInfo.DefenderSquad.GetSoldier(new SoldierIdentity(target.Value, Camp.Defender)) == null)
                {
                    throw new ApiException(ApiErrorCode.CannotSetDefaultTargets, "No such soldier or target.");
                }

                soldier.DefaultTarget = new SoldierIdentity(target.Value, Camp.Defender);
            }

            state.BattleInfo.WaveIndex = state.WaveIndex;
            var rules = new SimulationConfigProvider(BuildSimulationConfig());
            var simulationInfo = new Simulation(state.BattleInfo, rules).Simulate(new DefaultRandomService(server.Random.Range(0, int.MaxValue)));
            squad.ResetAirStrike();
            foreach (var info in squad.Soldiers)
            {
                var soldier = player.Soldiers.FirstOrDefault(item => item.Id == info.Identity.Id);
                if (soldier != null)
                {
                    soldier.Experience = info.Experience;
                    soldier.KillsCount = info.KillsCount;
                    if (info.IsDead)
                    {
                        LoseSkills(player, soldier, info, rules.GetSimulationConfiguration().GetLostSkillsCount(squad.GameRating, server.Random), server.Random);
                    }
                }
            }

            bool isWon = squad.BattleResult == BattleResult.Win;
            var battle = new PlayerBattleDTO { Id = Guid.NewGuid().ToString("N"), SimulationInfo = simulationInfo, Camp = Camp.Attacker, LocationBack = state.LocationBack, Reward = new PlayerReward() };
            if (isWon && state.WaveIndex + 1 < state.WavesCount)
            {
                var mission = FindMission(server.Config, state.MissionId);
                state.WaveIndex++;
                state.BattleInfo = new BattleInfo { WaveIndex = state.WaveIndex };
                state.BattleInfo.AddSquad(squad);
                state.BattleInfo.PlaceSquad(new SquadInfo(mission.Name, Camp.Defender, 0, mission.Level), GetEnemies(mission, state.WaveIndex, server.Config).ToList());
                state.PreparingTimer = Started(PreparationTime);
            }
            else
            {
                player.BattlePreparingState = null;
                if (isWon)
                {
                    player.BattlesStats.BattlesWon++;
                }

                if (state.BattleType == BattleType.Simple || state.BattleType == BattleType.Revenge)
                {
                    EndPvP(server, player, state, battle, isWon);
                }
                else if (isWon)
                {
                    EndMission(server.Config, player, state, battle);
                }
            }

            battle.TotalReward = battle.Reward;
            battle.Player = player.ToDTO(server.Config);
            return battle;
        }

        /// <summary>
        /// The simulation cannot carry the configuration's skills (see above), so a soldier who died loses them here as
        /// 004's Simulation.LostSkills marks them: as many as GetLostSkillsCount gives for the squad's rating, picked at
        /// random. They are the soldier's BrokenSkills in the battle's log and stay broken on the player until repaired.
        /// </summary>
        private static void LoseSkills(Player player, SoldierDTO soldier, SoldierInfo info, int count, IRandomService random)
        {
            var lost = soldier.SkillSlots.Where(slot => slot.Entity != null && !player.BrokenSkills.Contains((soldier.Id, slot.Index))).SelectRandom(random, count).ToList();
            lost.ForEach(slot => player.BrokenSkills.Add((soldier.Id, slot.Index)));
            info.BrokenSkills = info.BrokenSkills.Concat(lost.Select(slot => slot.Entity)).ToList();
        }

        private static void EndMission(ClientConfig config, Player player, BattlePreparingStateDTO state, PlayerBattleDTO battle)
        {
            var mission = FindMission(config, state.MissionId);
            battle.Reward = mission.Reward;
            AddReward(player, mission.Reward);
            if (state.BattleType == BattleType.CampaignMission)
            {
                var missions = player.CampaignProgress.Missions.ToList();
                int next = missions.FindIndex(item => item.Id == mission.Id) + 1;
                if (next < missions.Count)
                {
                    player.CampaignProgress.MissionId = missions[next].Id;
                }
                else
                {
                    player.CampaignProgress.IsCompleted = true;
                }
            }
        }

        /// <summary>
        /// The attacker wins the money base of its rank; the ratings change by the ranks' attacker and defender values.
        /// A defender that is a player gets a report with revenge open, the money base of its rank to collect for a won
        /// defence and a shield for a lost one.
        /// </summary>
        private static void EndPvP(GameServer server, Player player, BattlePreparingStateDTO state, PlayerBattleDTO battle, bool isWon)
        {
            var config = server.Config;
            var defender = state.BattleInfo.DefenderSquad;
            var revenged = state.BattleType == BattleType.Revenge ? player.BattleReports.First(item => item.BattleId == state.MissionId) : null;
            string opponentId = revenged != null ? revenged.OpponentId : state.MissionId;
            var rank = GetRank(config, player.GameRating);
            if (isWon)
            {
                battle.Reward = new PlayerReward { Money = rank.MoneyRewardBase, GameRating = rank.AttackerGameRatingWin };
                AddReward(player, battle.Reward);
            }
            else
            {
                player.GameRating = Math.Max(0, player.GameRating + rank.AttackerGameRatingLost);
            }

            if (revenged != null)
            {
                revenged.RevengeStatus = isWon ? RevengeStatus.Success : RevengeStatus.Failed;
            }

            var now = DateTime.UtcNow;
            player.Battles[battle.Id] = new PlayerBattleDTO { Id = battle.Id, SimulationInfo = battle.SimulationInfo, Camp = Camp.Attacker, Reward = battle.Reward, TotalReward = battle.Reward, LocationBack = battle.LocationBack };
            player.BattleReports.Add(new BattleReport
            {
                BattleId = battle.Id,
                Result = state.BattleInfo.AttackerSquad.BattleResult,
                IsAttacker = true,
                Reward = battle.Reward,
                DefenseReward = Money.Zero,
                OpponentId = opponentId,
                OpponentName = defender.Name,
                OpponentGameRating = defender.GameRating,
                RevengeStatus = RevengeStatus.NotAvailable,
                CreatedAt = now
            });

            var opponent = server.Players.FindById(opponentId);
            if (opponent == null)
            {
                return;
            }

            var opponentRank = GetRank(config, opponent.GameRating);
            opponent.GameRating = Math.Max(0, opponent.GameRating + (isWon ? opponentRank.DefenderGameRatingLost : opponentRank.DefenderGameRatingWin));
            if (isWon)
            {
                opponent.ShieldEnd = now + ShieldTime;
            }

            opponent.Battles[battle.Id] = new PlayerBattleDTO { Id = battle.Id, SimulationInfo = battle.SimulationInfo, Camp = Camp.Defender, Reward = new PlayerReward(), TotalReward = new PlayerReward(), LocationBack = battle.LocationBack };
            opponent.BattleReports.Add(new BattleReport
            {
                BattleId = battle.Id,
                Result = defender.BattleResult,
                IsAttacker = false,
                Reward = new PlayerReward(),
                DefenseReward = isWon ? Money.Zero : opponentRank.MoneyRewardBase,
                OpponentId = player.Id,
                OpponentName = player.Name,
                OpponentCountry = player.Country,
                OpponentGameRating = player.GameRating,
                RevengeStatus = RevengeStatus.Open,
                CreatedAt = now
            });
        }

        /// <summary>
        /// The client leaves after every server error, so with no battle being prepared this does nothing.
        /// </summary>
        private static PlayerDTO Leave(ClientConfig config, Player player)
        {
            player.BattlePreparingState = null;
            return player.ToDTO(config);
        }

        private static object Heal(Player player, int soldierId)
        {
            var squad = GetPreparedSquad(player, ApiErrorCode.CannotHealBattleSoldier);
            var soldier = squad.GetSoldier(new SoldierIdentity(soldierId, Camp.Attacker));
            if (soldier == null || soldier.IsDead || !squad.HealingAction.CanConsume())
            {
                throw new ApiException(ApiErrorCode.CannotHealBattleSoldier, "The soldier cannot be healed.");
            }

            squad.HealingAction.Consume();
            soldier.Health = soldier.MaxHealth;
            return null;
        }

        private static object Resurrect(Player player, int soldierId)
        {
            var squad = GetPreparedSquad(player, ApiErrorCode.CannotResurrectBattleSoldier);
            var soldier = squad.GetSoldier(new SoldierIdentity(soldierId, Camp.Attacker));
            if (soldier == null || !soldier.IsDead || !squad.ResurrectionAction.CanConsume())
            {
                throw new ApiException(ApiErrorCode.CannotResurrectBattleSoldier, "The soldier cannot be resurrected.");
            }

            squad.ResurrectionAction.Consume();
            soldier.IsDead = false;
            soldier.FatalWound = WoundName.None;
            soldier.Health = soldier.MaxHealth;
            return null;
        }

        /// <summary>
        /// The strike's damage and area are those of the player's AirStrike improvement level.
        /// </summary>
        private static object SetAirStrike(ClientConfig config, Player player, int targetId)
        {
            var squad = GetPreparedSquad(player, ApiErrorCode.CannotSetAirStrike);
            var target = player.BattlePreparingState.BattleInfo.DefenderSquad.GetSoldier(new SoldierIdentity(targetId, Camp.Defender));
            if (target == null || target.IsDead || squad.AirStrike != null || !squad.AirStrikeAction.CanConsume())
            {
                throw new ApiException(ApiErrorCode.CannotSetAirStrike, "The air strike cannot be set.");
            }

            var airStrike = GetImprovement(config, RoomImprovementName.AirStrike);
            int level = player.Improvements[RoomImprovementName.AirStrike];
            squad.AirStrikeAction.Consume();
            squad.SetAirStrike(target.Identity, (int)airStrike.GetParameter(level, RoomImprovementParameterName.Damage), (int)airStrike.GetParameter(level, RoomImprovementParameterName.Area));
            return null;
        }

        private static object ResetAirStrike(Player player)
        {
            var squad = GetPreparedSquad(player, ApiErrorCode.CannotResetAirStrike);
            if (squad.AirStrike == null)
            {
                throw new ApiException(ApiErrorCode.CannotResetAirStrike, "No air strike is set.");
            }

            squad.ResetAirStrike();
            squad.AirStrikeAction.AddOne();
            return null;
        }

        private static object Refill(Player player, Func<SquadInfo, BattleConsumableAction> getAction, Money price, ApiErrorCode code)
        {
            var action = getAction(GetPreparedSquad(player, code));
            if (!action.CanRefill())
            {
                throw new ApiException(code, "No refill is left.");
            }

            if (!player.Money.IsEnough(price))
            {
                throw new ApiException(ApiErrorCode.NotEnoughMoney, "The refill costs " + price + ".");
            }

            player.Money -= price;
            action.Refill();
            return null;
        }

        private static PlayerBattleDTO Replay(Player player, string battleId)
        {
            PlayerBattleDTO battle;
            if (!player.Battles.TryGetValue(battleId, out battle))
            {
                throw new ApiException(ApiErrorCode.BattleNotFound, "The player fought no such battle.");
            }

            return battle;
        }

        private static PlayerResourcesDTO CollectDefenseReward(Player player, string battleId)
        {
            var report = player.BattleReports.FirstOrDefault(item => item.BattleId == battleId && !item.IsAttacker && !item.IsDefenseRewardCollected);
            if (report == null)
            {
                throw new ApiException(ApiErrorCode.CannotCollectDefenseReward, "There is no defence reward to collect.");
            }

            report.IsDefenseRewardCollected = true;
            player.Money += report.DefenseReward;
            return new PlayerResourcesDTO { Balance = player.Money, SkillPoints = player.SkillPoints, SoldierXP = player.SoldierXP };
        }

        private static SquadInfo GetPreparedSquad(Player player, ApiErrorCode code)
        {
            if (player.BattlePreparingState == null)
            {
                throw new ApiException(code, "No battle is being prepared.");
            }

            return player.BattlePreparingState.BattleInfo.AttackerSquad;
        }

        private static MissionSummaryDTO Find(IEnumerable<MissionSummaryDTO> offered, string missionId, ApiErrorCode code)
        {
            var mission = offered.FirstOrDefault(item => item != null && item.Id == missionId);
            if (mission == null)
            {
                throw new ApiException(code, "The mission is not on offer.");
            }

            return mission;
        }

        private static MissionSummaryDTO FindMission(ClientConfig config, string missionId)
        {
            return ConfigBuilder.BuildMissions(config).Values.SelectMany(missions => missions).First(item => item.Id == missionId);
        }

        private static string GetDailyBossMissionId(ClientConfig config, Player player, string bossId, int stageIndex)
        {
            var boss = config.DailyBossMissionsConfig.OpponentsConfig.FirstOrDefault(item => item.BossId == bossId && player.DailyBossProgress.ScheduledBosses.Any(scheduled => scheduled.Id == bossId));
            var stage = boss != null ? boss.StagesConfig.FirstOrDefault(item => item.StageIndex == stageIndex) : null;
            return stage != null ? stage.MissionId : null;
        }

        /// <summary>
        /// The wave's entry of the mission's Enemies: Count soldiers like its Enemy, with ids from 1.
        /// </summary>
        private static IEnumerable<SoldierInfo> GetEnemies(MissionSummaryDTO mission, int waveIndex, ClientConfig config)
        {
            var enemies = mission.Enemies.ElementAt(waveIndex);
            return Enumerable.Range(1, enemies.Count).Select(id => ToSoldierInfo(enemies.Enemy, new SoldierIdentity(id, Camp.Defender), 0, config));
        }

        private static IEnumerable<SoldierDTO> GetFighters(Player player)
        {
            return player.Soldiers.Where(soldier => soldier.IsFighter).OrderBy(soldier => soldier.FightingSquadIndex);
        }

        /// <summary>
        /// At full health (the configuration's health for its health points) and the simulation's default speed.
        /// </summary>
        private static SoldierInfo ToSoldierInfo(AbstractSoldierDTO soldier, SoldierIdentity identity, int experience, ClientConfig config)
        {
            int maxHealth = new SoldierConfigurationBase(config).GetMaxHealth(soldier.HealthPoints);
            return new SoldierInfo(identity)
            {
                FullName = soldier.FullName,
                Class = soldier.Class,
                Genome = soldier.Genome,
                Grade = soldier.Grade,
                StartLevel = soldier.Level,
                StartExperience = experience,
                Experience = experience,
                StartKillsCount = soldier.KillsCount,
                KillsCount = soldier.KillsCount,
                Attack = soldier.Attack,
                Defense = soldier.Defense,
                Accuracy = soldier.Accuracy,
                HealthPoints = soldier.HealthPoints,
                Speed = 1,
                MaxHealth = maxHealth,
                Health = maxHealth
            };
        }

        private static void AddReward(Player player, PlayerReward reward)
        {
            player.Money += reward.Money;
            player.SkillPoints += reward.SkillPoints;
            player.SoldierXP += reward.SoldierXP;
            player.GameRating += reward.GameRating;
        }

        private static RankConfig GetRank(ClientConfig config, int gameRating)
        {
            return config.RanksConfig.OrderBy(rank => rank.GameRating).Last(rank => rank.GameRating <= gameRating);
        }

        private static RoomImprovementConfig GetImprovement(ClientConfig config, RoomImprovementName name)
        {
            return config.MilitaryBaseConfig.Rooms.SelectMany(room => room.ImprovementsConfig).First(item => item.Name == name);
        }

        private static QuickTimer Started(TimeSpan duration)
        {
            var timer = new QuickTimer();
            timer.Start(duration);
            return timer;
        }

        /// <summary>
        /// The actions every soldier is given (move, bare-hands attack, the weapon actions) and the air strike, in the
        /// shapes of 004's sample configuration. The rules' lists have internal setters that only 004's sample fills:
        /// the stand-in sets them the same way, with the sample's wounds, rating tiers (whose skill losses always happen)
        /// and level rewards and one experience factor for every class.
        /// </summary>
        private static SimulationConfig BuildSimulationConfig()
        {
            var config = new SimulationConfig
            {
                Actions = new List<ActionConfig>
                {
                    new MoveActionConfig { Name = ActionName.Move, Level = 1, Weight = 100, Phase = ActionPhase.TurnFirst, IsActive = true, CellsToMove = 2 },
                    new AttackActionConfig
                    {
                        Name = ActionName.BareHandsAttack,
                        Level = 1,
                        Weight = 200,
                        Phase = ActionPhase.TurnAny,
                        IsActive = true,
                        AttackConfig = new AttackConfig { AmmoCapacity = 1, Burst = 1, MinDmg = 17, MaxDmg = 35, MinRange = 1, MaxRange = 1, CritMultiplier = 1, HitChance = 90 }
                    },
                    new WeaponReloadActionConfig { Name = ActionName.WeaponReload, Level = 1, Weight = 400, Phase = ActionPhase.TurnFirst, IsActive = true, ReloadsAvailable = 1 },
                    new ActionConfig(ActionName.WeaponChange, ActionPhase.TurnFirst) { Level = 1, Weight = 100, IsActive = true },
                    new ActionConfig(ActionName.WeaponReveal, ActionPhase.TurnFirst) { Level = 1, Weight = 100, IsActive = true },
                    new ActionConfig(ActionName.WeaponHide, ActionPhase.TurnFirst) { Level = 1, Weight = 100, IsActive = true },
                    new AttackActionConfig
                    {
                        Name = ActionName.AirStrike,
                        Level = 1,
                        Phase = ActionPhase.StartBattle,
                        AttackConfig = new AirStrikeAttackConfig { AmmoCapacity = 1, Burst = 1, MinRange = 1, MaxRange = 10, CritMultiplier = 1, HitChance = 1600, AttackValue = 50 }
                    }
                },
                SimulationFactors = new SimulationFactorsConfig { AttackFactor = 2, DefenseFactor = 2, AccuracyFactor = 2, DistanceFactor = 0.05, CritChanceBase = 10, CritChanceLimit = 50, ExperienceAliveFactor = 0.05 }
            };

            var sample = SampleSimulationConfig.Config;
            var classes = Enum.GetValues(typeof(SoldierClass)).Cast<SoldierClass>().Select(soldierClass => new Dranera.PocketTroopers.GameMechanics.Configuration.SoldierClassConfig { Class = soldierClass, ExperienceRewardFactor = 1 }).ToList();
            typeof(SimulationConfig).GetProperty("WoundsConfig").SetValue(config, sample.WoundsConfig);
            var ratings = sample.PlayerRatingsConfig.Select(rating => new PlayerRatingConfig { Rating = rating.Rating, LostSkillsCount = rating.LostSkillsCount, LostSkillsChance = 100 }).ToList();
            typeof(SimulationConfig).GetProperty("PlayerRatingsConfig").SetValue(config, ratings);
            typeof(SimulationConfig).GetProperty("SoldierLevelsConfig").SetValue(config, sample.SoldierLevelsConfig);
            typeof(SimulationConfig).GetProperty("SoldierClassesConfig").SetValue(config, classes);
            return config;
        }
    }
}
