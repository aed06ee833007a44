// Stand-in for the game's server: the army's soldiers and skills, the arsenal, evolutions, training and the recruiting field.
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Common.Utils;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

namespace Server
{
    /// <summary>
    /// The army's routes, all authorised. Soldiers are named by id, skills by slot index (the arsenal's from
    /// Constants.ArsenalSlotsStartIndex; SkillData.Value is the skill's points). Prices come from the configuration
    /// through SoldierConfigurationBase, SkillConfigurationBase, ArmyConfigurationBase and
    /// RecruitingFieldConfigurationBase: a soldier's level is paid in soldier experience, a skill's level, a new skill
    /// and a skill repair in skill points, grade-ups, finishing a timer early and trainings' resets in gold (Money.Real),
    /// trainings, rookies and recruits as the configuration prices them. One evolution (a soldier's or a skill's grade-up
    /// on a timer) runs at a time. A soldier's trainings done are counted from the points its parameters hold above the
    /// base values of its class, grade and level. A request the rules refuse is answered with the ApiErrorCode named
    /// for it (NotEnoughMoney for any resource short).
    /// </summary>
    public static class ArmyRoutes
    {
        public static void Map(GameServer server)
        {
            var config = server.Config;

            server.Map("POST", "/api/army/soldiers/{id}/levelup", (context, player) => LevelUpSoldier(config, player, FindSoldier(player, context)));
            server.Map("POST", "/api/army/soldiers/{id}/gradeup", (context, player) => GradeUpSoldier(config, player, FindSoldier(player, context)));
            server.Map("POST", "/api/army/soldiers/{id}/gradeup/start", (context, player) => StartSoldierEvolution(config, player, FindSoldier(player, context)));
            server.Map("POST", "/api/army/soldiers/{id}/sell", (context, player) => SellSoldier(config, player, FindSoldier(player, context)));
            server.Map("POST", "/api/army/evolution/complete", (context, player) => CompleteEvolution(config, player));
            server.Map("GET", "/api/army/evolution/synchronize", (context, player) =>
            {
                SettleEvolution(config, player);
                return ArmyAnswer(config, player);
            });
            server.Map("POST", "/api/army/squad/synchronize", (context, player) => SynchronizeSquad(player, context.ReadBody<int[]>()));

            server.Map("POST", "/api/army/arsenal/slots/{slot}/upskilllevel", (context, player) => LevelUpSkill(config, player, FindArsenalSlot(player, context)));
            server.Map("POST", "/api/army/arsenal/slots/{slot}/gradeup", (context, player) => GradeUpSkill(config, player, FindArsenalSlot(player, context)));
            server.Map("POST", "/api/army/arsenal/slots/{slot}/gradeup/start", (context, player) => StartSkillEvolution(config, player, FindArsenalSlot(player, context)));
            server.Map("POST", "/api/army/arsenal/slots/{slot}/sellskill", (context, player) =>
            {
                var slot = FindArsenalSlot(player, context);
                var answer = SellSkill(config, player, slot);
                player.ArsenalSlots.Remove(slot);
                return answer;
            });
            server.Map("POST", "/api/army/arsenal/slots/unlockextra", (context, player) => UnlockArsenalExtraSlots(config, player));
            server.Map("POST", "/api/army/arsenal/temporary/{index}/collect", (context, player) => CollectTemporarySkill(config, player, context.GetInt("index")));

            server.Map("POST", "/api/soldiers/{id}/skills/slots/{slot}/upskilllevel", (context, player) => LevelUpSkill(config, player, FindSoldierSlot(player, context)));
            server.Map("POST", "/api/soldiers/{id}/skills/slots/{slot}/gradeup", (context, player) => GradeUpSkill(config, player, FindSoldierSlot(player, context)));
            server.Map("POST", "/api/soldiers/{id}/skills/slots/{slot}/gradeup/start", (context, player) => StartSkillEvolution(config, player, FindSoldierSlot(player, context)));
            server.Map("POST", "/api/soldiers/{id}/skills/slots/{slot}/sellskill", (context, player) =>
            {
                var slot = FindSoldierSlot(player, context);
                var answer = SellSkill(config, player, slot);
                slot.Entity = null;
                player.BrokenSkills.Remove((context.GetInt("id"), slot.Index));
                return answer;
            });
            server.Map("POST", "/api/soldiers/{id}/skills/slots/{slot}/buy", (context, player) => BuySkill(server, player, FindSoldier(player, context), FindSoldierSlot(player, context)));
            server.Map("GET", "/api/soldiers/{id}/skills/slots/{slot}/repair", (context, player) => RepairSkill(config, player, context, false));
            server.Map("GET", "/api/soldiers/{id}/skills/slots/{slot}/repair/free", (context, player) => RepairSkill(config, player, context, true));
            server.Map("POST", "/api/soldiers/{id}/skills/synchronize", (context, player) => SynchronizeSkills(config, player, FindSoldier(player, context), context.ReadBody<Dictionary<string, List<SkillSlotDTO>>>()));
            server.Map("POST", "/api/soldiers/{id}/fighter", (context, player) => ChangeFighterStatus(config, player, FindSoldier(player, context), context.ReadBody<bool>()));

            server.Map("POST", "/api/soldiers/{id}/healing/complete", (context, player) => CompleteHealing(config, player, FindSoldier(player, context)));
            server.Map("POST", "/api/soldiers/{id}/healing/synchronize", (context, player) =>
            {
                var soldier = FindSoldier(player, context);
                if (soldier.Wound != null && soldier.Wound.Timer.IsCompleted)
                {
                    FinishHealing(soldier);
                }

                return SoldierAnswer(player, soldier);
            });

            server.Map("POST", "/api/soldiers/{id}/training", (context, player) => StartTraining(config, player, FindSoldier(player, context), context.ReadBody<Dictionary<BaseParameter, int>>(), false));
            server.Map("POST", "/api/soldiers/{id}/training/free", (context, player) => StartTraining(config, player, FindSoldier(player, context), context.ReadBody<Dictionary<BaseParameter, int>>(), true));
            server.Map("POST", "/api/soldiers/{id}/training/complete", (context, player) => CompleteTraining(config, player, FindSoldier(player, context)));
            server.Map("POST", "/api/soldiers/{id}/training/synchronize", (context, player) =>
            {
                var soldier = FindSoldier(player, context);
                if (soldier.Training != null && soldier.Training.Timer.IsCompleted)
                {
                    FinishTraining(soldier);
                }

                return SoldierAnswer(player, soldier);
            });
            server.Map("POST", "/api/soldiers/{id}/training/reset", (context, player) => ResetTrainings(config, player, FindSoldier(player, context)));

            server.Map("POST", "/api/army/recruitingfield/rookies/{index}/recruit", (context, player) => RecruitRookie(config, player, context.GetInt("index")));
            server.Map("POST", "/api/army/recruitingfield/rookies/generate/{type}", (context, player) => GenerateRookies(server, player, context["type"]));
            server.Map("GET", "/api/army/recruitingfield/synchronize", (context, player) =>
            {
                if (player.RookiesTimer.IsCompleted)
                {
                    RefillRookies(server, player);
                }

                return FieldAnswer(player);
            });
        }

        // Soldiers

        /// <summary>
        /// Up to the last level of the soldier's grade, for the experience the next level needs more.
        /// </summary>
        private static SoldierOperationDTO LevelUpSoldier(ClientConfig config, Player player, SoldierDTO soldier)
        {
            var soldiers = new SoldierConfigurationBase(config);
            if (soldier.Level >= soldiers.GetMaxLevelForGrade(soldier.Grade))
            {
                throw new ApiException(ApiErrorCode.CannotLevelUpSoldier, "The soldier is at the last level of its grade.");
            }

            int experience = soldiers.GetExperience(soldier.Level + 1) - soldier.Experience;
            if (player.SoldierXP < experience)
            {
                throw new ApiException(ApiErrorCode.NotEnoughMoney, "Not enough soldier experience.");
            }

            player.SoldierXP -= experience;
            soldier.Experience += experience;
            Promote(config, soldier, soldier.Grade, soldier.Level + 1);
            return SoldierAnswer(player, soldier);
        }

        private static SoldierOperationDTO GradeUpSoldier(ClientConfig config, Player player, SoldierDTO soldier)
        {
            CheckGradeUp(config, player, soldier, ApiErrorCode.CannotGradeUpSoldier);
            Pay(player, new SoldierConfigurationBase(config).GetGradeUpPrice(soldier.Grade));
            Promote(config, soldier, soldier.Grade.Next(), soldier.Level);
            return SoldierAnswer(player, soldier);
        }

        private static SoldierEvolutionDTO StartSoldierEvolution(ClientConfig config, Player player, SoldierDTO soldier)
        {
            SettleEvolution(config, player);
            CheckGradeUp(config, player, soldier, ApiErrorCode.CannotStartGradeUpSoldier);
            StartEvolution(config, player, new ArmyConfigurationBase(config).GetSoldierGradeUpTime(soldier.Grade), ApiErrorCode.CannotStartGradeUpSoldier);
            player.EvolvingSoldierId = soldier.Id;
            return new SoldierEvolutionDTO { SoldierId = soldier.Id, Timer = player.EvolutionTimer };
        }

        /// <summary>
        /// A grade-up needs the last level of the grade, a grade that may be raised, and the soldier not evolving.
        /// </summary>
        private static void CheckGradeUp(ClientConfig config, Player player, SoldierDTO soldier, ApiErrorCode code)
        {
            var soldiers = new SoldierConfigurationBase(config);
            if (soldier.Level < soldiers.GetMaxLevelForGrade(soldier.Grade) || !soldiers.IsGradeUpAvailable(soldier.Grade) || player.EvolvingSoldierId == soldier.Id)
            {
                throw new ApiException(code, "The soldier cannot be graded up now.");
            }
        }

        /// <summary>
        /// Gives the soldier a grade and level, its parameters moving by the change of their base values, and unlocks
        /// the active skill slots of the level.
        /// </summary>
        private static void Promote(ClientConfig config, SoldierDTO soldier, SoldierGrade grade, int level)
        {
            var soldiers = new SoldierConfigurationBase(config);
            AddParameters(soldier, soldiers.GetBaseParameters(soldier.Class, soldier.Grade, soldier.Level), -1);
            AddParameters(soldier, soldiers.GetBaseParameters(soldier.Class, grade, level), 1);
            soldier.Grade = grade;
            soldier.Level = level;
            int unlocked = config.SoldierLevelsConfig.First(item => item.Level == level).ActiveSkillsLimit;
            foreach (var slot in soldier.SkillSlots.Where(item => item.Index < unlocked))
            {
                slot.State = SlotState.Unlocked;
            }
        }

        private static void AddParameters(SoldierDTO soldier, IDictionary<BaseParameter, int> values, int factor)
        {
            foreach (var value in values)
            {
                switch (value.Key)
                {
                    case BaseParameter.Attack:
                        soldier.Attack += factor * value.Value;
                        break;
                    case BaseParameter.Defense:
                        soldier.Defense += factor * value.Value;
                        break;
                    case BaseParameter.Accuracy:
                        soldier.Accuracy += factor * value.Value;
                        break;
                    case BaseParameter.HealthPoints:
                        soldier.HealthPoints += factor * value.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// Refunds the soldier's recruit price as the configuration returns it; its skills go to the arsenal's free
        /// slots, as many as there are.
        /// </summary>
        private static ArmyOperationDTO SellSoldier(ClientConfig config, Player player, SoldierDTO soldier)
        {
            if (player.EvolvingSoldierId == soldier.Id)
            {
                throw new ApiException(ApiErrorCode.CannotSellSoldier, "The soldier is evolving.");
            }

            player.Money += new SoldierConfigurationBase(config).GetSoldierSellRefund(soldier.Grade, soldier.Level, GetTrainingsDone(config, soldier), GetDayIncomeCash(config, player));
            var skills = soldier.SkillSlots.Where(slot => slot.Entity != null).Select(slot => slot.Entity);
            foreach (var pair in GetFreeArsenalIndices(config, player).Zip(skills, (index, skill) => new { index, skill }).ToList())
            {
                player.ArsenalSlots.Add(new SkillSlotDTO { Index = pair.index, Entity = pair.skill, State = SlotState.Unlocked });
            }

            player.Soldiers.Remove(soldier);
            player.BrokenSkills.RemoveWhere(item => item.SoldierId == soldier.Id);
            return ArmyAnswer(config, player);
        }

        /// <summary>
        /// Adds the soldier to the fighting squad, up to its limit, or takes it out. No content.
        /// </summary>
        private static object ChangeFighterStatus(ClientConfig config, Player player, SoldierDTO soldier, bool isFighter)
        {
            if (isFighter && !soldier.IsFighter)
            {
                int fighters = player.Soldiers.Count(item => item.IsFighter);
                if (fighters >= config.ArmyConfig.FightingSquadLimit)
                {
                    throw new ApiException(ApiErrorCode.CannotAddToFightingSquad, "The fighting squad is full.");
                }

                soldier.FightingSquadIndex = fighters;
            }

            soldier.IsFighter = isFighter;
            return null;
        }

        /// <summary>
        /// The body lists the fighters' ids in their new squad order. No content.
        /// </summary>
        private static object SynchronizeSquad(Player player, int[] soldierIds)
        {
            var fighters = player.Soldiers.Where(item => item.IsFighter).ToList();
            if (soldierIds == null || soldierIds.Length != fighters.Count || fighters.Any(item => !soldierIds.Contains(item.Id)))
            {
                throw new ApiException(ApiErrorCode.InvalidSoldierIdsCollection, "The ids are not the fighting squad's.");
            }

            foreach (var fighter in fighters)
            {
                fighter.FightingSquadIndex = Array.IndexOf(soldierIds, fighter.Id);
            }

            return null;
        }

        // Evolution

        private static void StartEvolution(ClientConfig config, Player player, TimeSpan duration, ApiErrorCode code)
        {
            SettleEvolution(config, player);
            if (player.EvolutionTimer != null)
            {
                throw new ApiException(code, "Another evolution is running.");
            }

            player.EvolutionTimer = StartTimer(duration);
            player.EvolvingSoldierId = null;
        }

        /// <summary>
        /// Finishes the running evolution at once, paying the gold its remaining time is worth.
        /// </summary>
        private static ArmyOperationDTO CompleteEvolution(ClientConfig config, Player player)
        {
            if (player.EvolutionTimer == null)
            {
                throw new ApiException(ApiErrorCode.CannotCompleteEvolution, "No evolution is running.");
            }

            PayTime(config, player, player.EvolutionTimer);
            FinishEvolution(config, player);
            return ArmyAnswer(config, player);
        }

        /// <summary>
        /// Applies an evolution whose timer has run out.
        /// </summary>
        private static void SettleEvolution(ClientConfig config, Player player)
        {
            if (player.EvolutionTimer != null && player.EvolutionTimer.IsCompleted)
            {
                FinishEvolution(config, player);
            }
        }

        private static void FinishEvolution(ClientConfig config, Player player)
        {
            var soldier = player.Soldiers.FirstOrDefault(item => item.Id == player.EvolvingSoldierId);
            if (soldier != null)
            {
                Promote(config, soldier, soldier.Grade.Next(), soldier.Level);
            }
            else
            {
                var skill = player.Soldiers.SelectMany(item => item.SkillSlots).Concat(player.ArsenalSlots)
                    .Select(slot => slot.Entity).FirstOrDefault(item => item != null && item.IsInEvolution);
                if (skill != null)
                {
                    RaiseGrade(config, skill);
                }
            }

            player.EvolutionTimer = null;
            player.EvolvingSoldierId = null;
        }

        // Skills

        /// <summary>
        /// One level within the skill's grade, for the skill points the configuration prices it at.
        /// </summary>
        private static SkillSlotOperationDTO LevelUpSkill(ClientConfig config, Player player, SkillSlotDTO slot)
        {
            var skills = new SkillConfigurationBase(config);
            var skill = slot.Entity;
            if (skill == null || skill.IsInEvolution || skills.GetLevel(skill.Grade, skill.Value) >= skills.GetMaxLevelForGrade(skill.Grade))
            {
                throw new ApiException(ApiErrorCode.CannotUpSkillLevel, "The skill cannot be levelled up in its grade.");
            }

            PaySkillPoints(player, skills.GetLevelUpPrice(skill.Grade, skill.Value));
            skill.Value += skills.GetPointsRequiredForNextLevel(skill.Grade, skill.Value);
            return SlotAnswer(player, slot);
        }

        private static SkillSlotOperationDTO GradeUpSkill(ClientConfig config, Player player, SkillSlotDTO slot)
        {
            CheckSkillGradeUp(config, slot.Entity, ApiErrorCode.CannotUpSkillGrade);
            Pay(player, new SkillConfigurationBase(config).GetGradeUpPrice(slot.Entity.Grade));
            RaiseGrade(config, slot.Entity);
            return SlotAnswer(player, slot);
        }

        private static ArmyOperationDTO StartSkillEvolution(ClientConfig config, Player player, SkillSlotDTO slot)
        {
            CheckSkillGradeUp(config, slot.Entity, ApiErrorCode.CannotStartGradeUpSkill);
            StartEvolution(config, player, new SkillConfigurationBase(config).GetGradeUpTime(slot.Entity.Grade), ApiErrorCode.CannotStartGradeUpSkill);
            slot.Entity.IsInEvolution = true;
            return ArmyAnswer(config, player);
        }

        /// <summary>
        /// A grade-up needs the skill at the last level of a grade that is not the last, and not evolving.
        /// </summary>
        private static void CheckSkillGradeUp(ClientConfig config, SkillData skill, ApiErrorCode code)
        {
            var skills = new SkillConfigurationBase(config);
            if (skill == null || skill.IsInEvolution || skill.Grade.IsLast() || skills.GetLevel(skill.Grade, skill.Value) < skills.GetMaxLevelForGrade(skill.Grade))
            {
                throw new ApiException(code, "The skill cannot be graded up now.");
            }
        }

        /// <summary>
        /// The next grade, at its first level.
        /// </summary>
        private static void RaiseGrade(ClientConfig config, SkillData skill)
        {
            skill.Grade = skill.Grade.Next();
            skill.Value = new SkillConfigurationBase(config).GetMinPointsForGrade(skill.Grade);
            skill.IsInEvolution = false;
        }

        /// <summary>
        /// Pays the skill's selling price in skill points; the answer is the slot emptied, which the caller empties.
        /// </summary>
        private static SkillSlotOperationDTO SellSkill(ClientConfig config, Player player, SkillSlotDTO slot)
        {
            var skill = slot.Entity;
            if (skill == null || skill.IsInEvolution)
            {
                throw new ApiException(ApiErrorCode.CannotSellSkill, "The slot holds no skill that can be sold.");
            }

            player.SkillPoints += new SkillConfigurationBase(config).GetSellPrice(skill.Grade, skill.Value);
            return SlotAnswer(player, new SkillSlotDTO { Index = slot.Index, State = slot.State, ForActive = slot.ForActive });
        }

        /// <summary>
        /// A skill the soldier's class may use at its level, at the first level of its grade, into an empty unlocked
        /// slot, for the configuration's new skill price in skill points.
        /// </summary>
        private static SkillSlotOperationDTO BuySkill(GameServer server, Player player, SoldierDTO soldier, SkillSlotDTO slot)
        {
            if (slot.Entity != null || slot.State == SlotState.Locked)
            {
                throw new ApiException(ApiErrorCode.CannotBuySkill, "The slot is not free.");
            }

            PaySkillPoints(player, new SoldierConfigurationBase(server.Config).NewSkillPrice);
            var drop = server.Config.SoldierClassesConfig.First(item => item.SoldierClass == soldier.Class).AvailableSkills
                .Where(item => item.SoldierLevelRequired <= soldier.Level).SelectRandom(server.Random);
            slot.Entity = new SkillData { Name = drop.Skill, Grade = drop.Grade, Value = new SkillConfigurationBase(server.Config).GetMinPointsForGrade(drop.Grade) };
            return SlotAnswer(player, slot);
        }

        /// <summary>
        /// A broken skill is repaired for the skill points of its next level up, or for free by losing a level (from
        /// level 2 on).
        /// </summary>
        private static SkillSlotOperationDTO RepairSkill(ClientConfig config, Player player, RequestContext context, bool isFree)
        {
            var slot = FindSoldierSlot(player, context);
            var key = (context.GetInt("id"), slot.Index);
            if (!player.BrokenSkills.Contains(key))
            {
                throw new ApiException(ApiErrorCode.InvalidSlotIndex, "The slot holds no broken skill.");
            }

            var skills = new SkillConfigurationBase(config);
            var skill = slot.Entity;
            int level = skills.GetLevel(skill.Grade, skill.Value);
            if (!isFree)
            {
                PaySkillPoints(player, skills.GetLevelUpPrice(skill.Grade, skill.Value));
            }
            else if (level > 1)
            {
                skill.Grade = skills.GetGrade(level - 1);
                skill.Value = skills.GetPoints(level - 1);
            }
            else
            {
                throw new ApiException(ApiErrorCode.SkillsServerClientMismatch, "A skill of the first level has no level to lose.");
            }

            player.BrokenSkills.Remove(key);
            return SlotAnswer(player, slot);
        }

        /// <summary>
        /// Takes the soldier's and the arsenal's slots as the client moved, merged and swapped skills between them:
        /// the soldier's slots keep their indices and locks and hold only skills its class may use at its level, the
        /// arsenal's fit its capacity, every skill's points fit its grade, each skill keeps its total points (merging
        /// only joins them), and an evolving skill is left as it was. No content.
        /// </summary>
        private static object SynchronizeSkills(ClientConfig config, Player player, SoldierDTO soldier, Dictionary<string, List<SkillSlotDTO>> body)
        {
            List<SkillSlotDTO> soldierSlots, arsenalSlots;
            if (body == null || !body.TryGetValue("SoldierSkills", out soldierSlots) || !body.TryGetValue("ArsenalSkills", out arsenalSlots))
            {
                throw new ApiException(ApiErrorCode.SkillSlotsCollectionInvalid, "Both slot collections are required.");
            }

            var soldiers = new SoldierConfigurationBase(config);
            var skills = new SkillConfigurationBase(config);
            int start = Constants.ArsenalSlotsStartIndex;
            var before = soldier.SkillSlots.Concat(player.ArsenalSlots).Select(slot => slot.Entity).Where(skill => skill != null).ToList();
            var after = soldierSlots.Concat(arsenalSlots).Select(slot => slot.Entity).Where(skill => skill != null).ToList();
            bool isValid = soldierSlots.Select(slot => slot.Index).OrderBy(index => index).SequenceEqual(soldier.SkillSlots.Select(slot => slot.Index).OrderBy(index => index))
                && soldierSlots.All(slot => slot.Entity == null
                    || (soldier.SkillSlots.First(item => item.Index == slot.Index).State != SlotState.Locked && soldiers.CanAssignSkill(soldier.Class, soldier.Level, slot.Entity.Name)))
                && arsenalSlots.Select(slot => slot.Index).Distinct().Count() == arsenalSlots.Count
                && arsenalSlots.Where(slot => slot.Entity != null).All(slot => slot.Index >= start && slot.Index < start + player.GetArsenalCapacity(config))
                && after.All(skill => skill.Value >= skills.GetMinPointsForGrade(skill.Grade) && skill.Value <= skills.GetMaxPointsForGrade(skill.Grade))
                && after.Count <= before.Count
                && new HashSet<SkillName>(before.Select(skill => skill.Name)).SetEquals(after.Select(skill => skill.Name))
                && after.GroupBy(skill => skill.Name).All(group => group.Sum(skill => skill.Value) == before.Where(skill => skill.Name == group.Key).Sum(skill => skill.Value))
                && before.Where(skill => skill.IsInEvolution).All(skill => after.Contains(skill));
            if (!isValid)
            {
                throw new ApiException(ApiErrorCode.SkillsServerClientMismatch, "The skills do not match the server's.");
            }

            foreach (var slot in soldier.SkillSlots)
            {
                slot.Entity = soldierSlots.First(item => item.Index == slot.Index).Entity;
            }

            player.ArsenalSlots.Clear();
            player.ArsenalSlots.AddRange(arsenalSlots.Where(slot => slot.Entity != null)
                .Select(slot => new SkillSlotDTO { Index = slot.Index, Entity = slot.Entity, State = SlotState.Unlocked }));
            return null;
        }

        // Arsenal

        private static PlayerDTO UnlockArsenalExtraSlots(ClientConfig config, Player player)
        {
            if (player.IsArsenalExtraSlotsUnlocked)
            {
                throw new ApiException(ApiErrorCode.CannotUnlockArsenalExtraSlots, "The extra slots are unlocked already.");
            }

            Pay(player, new ArmyConfigurationBase(config).ArsenalExtraSlotsPrice);
            player.IsArsenalExtraSlotsUnlocked = true;
            return player.ToDTO(config);
        }

        /// <summary>
        /// Moves the temporary skill at the index into the first free arsenal slot.
        /// </summary>
        private static SkillSlotOperationDTO CollectTemporarySkill(ClientConfig config, Player player, int index)
        {
            var free = GetFreeArsenalIndices(config, player);
            if (index < 0 || index >= player.ArsenalTemporarySkills.Count || !free.Any())
            {
                throw new ApiException(ApiErrorCode.CannotCollectArsenalTemporarySkill, "No such temporary skill, or no free arsenal slot.");
            }

            var slot = new SkillSlotDTO { Index = free.First(), Entity = player.ArsenalTemporarySkills[index].Item, State = SlotState.Unlocked };
            player.ArsenalTemporarySkills.RemoveAt(index);
            player.ArsenalSlots.Add(slot);
            return SlotAnswer(player, slot);
        }

        private static IEnumerable<int> GetFreeArsenalIndices(ClientConfig config, Player player)
        {
            return Enumerable.Range(Constants.ArsenalSlotsStartIndex, player.GetArsenalCapacity(config))
                .Where(index => player.ArsenalSlots.All(slot => slot.Index != index));
        }

        // Healing and training

        private static SoldierOperationDTO CompleteHealing(ClientConfig config, Player player, SoldierDTO soldier)
        {
            if (soldier.Wound == null)
            {
                throw new ApiException(ApiErrorCode.CannotCompleteHealing, "The soldier is not wounded.");
            }

            PayTime(config, player, soldier.Wound.Timer);
            FinishHealing(soldier);
            return SoldierAnswer(player, soldier);
        }

        private static void FinishHealing(SoldierDTO soldier)
        {
            soldier.Wound = null;
            soldier.Status = SoldierStatus.Ready;
        }

        /// <summary>
        /// The soldier's next training, up to the number its level allows, while the gym has room: its points, spread
        /// as the body says, come when its timer ends. Paid in cash, or with one of the soldier's free trainings.
        /// </summary>
        private static SoldierOperationDTO StartTraining(ClientConfig config, Player player, SoldierDTO soldier, Dictionary<BaseParameter, int> distribution, bool isFree)
        {
            int number = GetTrainingsDone(config, soldier) + 1;
            var training = config.TrainingNumbersConfig.FirstOrDefault(item => item.Number == number);
            if (soldier.Status != SoldierStatus.Ready || training == null || number > new SoldierConfigurationBase(config).GetMaxTrainingNumber(soldier.Level)
                || distribution == null || distribution.Values.Any(points => points < 0) || distribution.Values.Sum() != training.TrainingPoints
                || player.Soldiers.Count(item => item.Status == SoldierStatus.Training) >= GetRoomCapacity(config, player, RoomName.Gym))
            {
                throw new ApiException(ApiErrorCode.CannotStartTraining, "The soldier cannot start this training.");
            }

            if (!isFree)
            {
                Pay(player, new Money(0, training.PriceVirtual));
            }
            else if (soldier.FreeTrainingsCount > 0)
            {
                soldier.FreeTrainingsCount--;
            }
            else
            {
                throw new ApiException(ApiErrorCode.CannotUseFreeTraining, "The soldier has no free training.");
            }

            soldier.Training = new TrainingDTO { Timer = StartTimer(training.Duration), Points = training.TrainingPoints, Distribution = distribution };
            soldier.Status = SoldierStatus.Training;
            return SoldierAnswer(player, soldier);
        }

        private static SoldierOperationDTO CompleteTraining(ClientConfig config, Player player, SoldierDTO soldier)
        {
            if (soldier.Training == null)
            {
                throw new ApiException(ApiErrorCode.CannotCompleteTraining, "The soldier is not training.");
            }

            PayTime(config, player, soldier.Training.Timer);
            FinishTraining(soldier);
            return SoldierAnswer(player, soldier);
        }

        private static void FinishTraining(SoldierDTO soldier)
        {
            AddParameters(soldier, soldier.Training.Distribution, 1);
            soldier.Training = null;
            soldier.Status = SoldierStatus.Ready;
        }

        /// <summary>
        /// Takes back every training's points: free while the army has free resets, otherwise for the gold the
        /// configuration asks for the trainings done.
        /// </summary>
        private static ResetTrainingsResponseDTO ResetTrainings(ClientConfig config, Player player, SoldierDTO soldier)
        {
            int done = GetTrainingsDone(config, soldier);
            if (done == 0 || soldier.Status != SoldierStatus.Ready)
            {
                throw new ApiException(ApiErrorCode.CannotResetTrainings, "The soldier has no trainings to reset.");
            }

            if (player.FreeTrainingResetsCount > 0)
            {
                player.FreeTrainingResetsCount--;
            }
            else
            {
                Pay(player, new Money(config.TrainingNumbersConfig.First(item => item.Number == done).ResetPriceReal, 0));
            }

            soldier.Attack = soldier.Defense = soldier.Accuracy = soldier.HealthPoints = 0;
            AddParameters(soldier, new SoldierConfigurationBase(config).GetBaseParameters(soldier.Class, soldier.Grade, soldier.Level), 1);
            return new ResetTrainingsResponseDTO
            {
                Soldier = soldier,
                Balance = player.Money,
                SkillPoints = player.SkillPoints,
                SoldierXP = player.SoldierXP,
                ArmyFreeTrainingResetsCount = player.FreeTrainingResetsCount
            };
        }

        private static int GetTrainingsDone(ClientConfig config, SoldierDTO soldier)
        {
            int points = soldier.Attack + soldier.Defense + soldier.Accuracy + soldier.HealthPoints
                - new SoldierConfigurationBase(config).GetBaseParameters(soldier.Class, soldier.Grade, soldier.Level).Values.Sum();
            int done = 0;
            while (points > 0)
            {
                done++;
                points -= config.TrainingNumbersConfig.First(item => item.Number == done).TrainingPoints;
            }

            return done;
        }

        // Recruiting field

        /// <summary>
        /// The rookie joins the army (outside the fighting squad) for its recruit price, while the warehouse has room.
        /// </summary>
        private static SoldierOperationDTO RecruitRookie(ClientConfig config, Player player, int index)
        {
            var rookie = player.Rookies.FirstOrDefault(item => item.Index == index);
            if (rookie == null || player.Soldiers.Count >= GetRoomCapacity(config, player, RoomName.Warehouse))
            {
                throw new ApiException(ApiErrorCode.CannotRecruitRookie, "No such rookie, or no room for one more soldier.");
            }

            var stats = rookie.InitialProfile.InitialStats;
            var soldiers = new SoldierConfigurationBase(config);
            Pay(player, soldiers.GetSoldierRecruitPrice(stats.Grade, soldiers.GetLevel(stats.Experience), stats.TrainingsCount, GetDayIncomeCash(config, player)));
            var soldier = PlayerFactory.CreateSoldier(player.Soldiers.Select(item => item.Id).DefaultIfEmpty().Max() + 1, rookie.InitialProfile, config);
            player.Soldiers.Add(soldier);
            player.Rookies.Remove(rookie);
            return SoldierAnswer(player, soldier);
        }

        /// <summary>
        /// New rookies for the configuration's cost of the generation type; a free type only once the free-generation
        /// timer has run out, which then starts again.
        /// </summary>
        private static RecruitingFieldOperationDTO GenerateRookies(GameServer server, Player player, string typeName)
        {
            RookiesGenerationType type;
            if (!Enum.TryParse(typeName, true, out type) || !Enum.IsDefined(typeof(RookiesGenerationType), type))
            {
                throw new ApiException(ApiErrorCode.CannotGenerateRookies, "Unknown generation type.");
            }

            var cost = new RecruitingFieldConfigurationBase(server.Config).GetRookieGenerationCost(type);
            if (cost != Money.Zero)
            {
                Pay(player, cost);
                RefillRookies(server, player, false);
            }
            else if (player.RookiesTimer.IsCompleted)
            {
                RefillRookies(server, player);
            }
            else
            {
                throw new ApiException(ApiErrorCode.CannotGenerateRookies, "No free generation is due yet.");
            }

            return FieldAnswer(player);
        }

        private static void RefillRookies(GameServer server, Player player, bool restartTimer = true)
        {
            player.Rookies.Clear();
            for (int index = 0; index < server.Config.RecruitingFieldConfig.RookiesLimit; index++)
            {
                player.Rookies.Add(PlayerFactory.CreateRookie(index, server.Config, server.Random));
            }

            if (restartTimer)
            {
                player.RookiesTimer = StartTimer(server.Config.RecruitingFieldConfig.FreeGenerationCountRefreshInterval);
            }
        }

        // Helpers

        private static SoldierDTO FindSoldier(Player player, RequestContext context)
        {
            int id = context.GetInt("id");
            var soldier = player.Soldiers.FirstOrDefault(item => item.Id == id);
            if (soldier == null)
            {
                throw new ApiException(ApiErrorCode.SoldierNotFound, "No soldier " + id + ".");
            }

            return soldier;
        }

        private static SkillSlotDTO FindSoldierSlot(Player player, RequestContext context)
        {
            return FindSlot(FindSoldier(player, context).SkillSlots, context.GetInt("slot"));
        }

        /// <summary>
        /// An occupied arsenal slot.
        /// </summary>
        private static SkillSlotDTO FindArsenalSlot(Player player, RequestContext context)
        {
            return FindSlot(player.ArsenalSlots, context.GetInt("slot"));
        }

        private static SkillSlotDTO FindSlot(IEnumerable<SkillSlotDTO> slots, int index)
        {
            var slot = slots.FirstOrDefault(item => item.Index == index);
            if (slot == null)
            {
                throw new ApiException(ApiErrorCode.InvalidSlotIndex, "No slot " + index + ".");
            }

            return slot;
        }

        private static void Pay(Player player, Money price)
        {
            if (!player.Money.IsEnough(price))
            {
                throw new ApiException(ApiErrorCode.NotEnoughMoney, "Not enough money.");
            }

            player.Money -= price;
        }

        private static void PaySkillPoints(Player player, int price)
        {
            if (player.SkillPoints < price)
            {
                throw new ApiException(ApiErrorCode.NotEnoughMoney, "Not enough skill points.");
            }

            player.SkillPoints -= price;
        }

        /// <summary>
        /// The gold the timer's remaining time is worth, if any remains.
        /// </summary>
        private static void PayTime(ClientConfig config, Player player, QuickTimer timer)
        {
            if (timer.RemainingTime > TimeSpan.Zero)
            {
                Pay(player, new ArmyConfigurationBase(config).GetEvolutionCompletePrice(timer.RemainingTime));
            }
        }

        private static QuickTimer StartTimer(TimeSpan duration)
        {
            var timer = new QuickTimer();
            timer.Start(duration);
            return timer;
        }

        /// <summary>
        /// The sum of the Capacity parameters of the room's improvements at the player's levels.
        /// </summary>
        private static int GetRoomCapacity(ClientConfig config, Player player, RoomName room)
        {
            return (int)config.MilitaryBaseConfig.GetRoomConfig(room).ImprovementsConfig
                .Where(item => item.Parameters.Any(parameter => parameter.Name == RoomImprovementParameterName.Capacity))
                .Sum(item => item.GetParameter(player.Improvements[item.Name], RoomImprovementParameterName.Capacity));
        }

        /// <summary>
        /// A day's cash income: what the strong box holds at its level.
        /// </summary>
        private static int GetDayIncomeCash(ClientConfig config, Player player)
        {
            var strongBox = config.MilitaryBaseConfig.Rooms.SelectMany(room => room.ImprovementsConfig).First(item => item.Name == RoomImprovementName.StrongBox);
            return (int)Math.Round(strongBox.GetParameter(player.Improvements[RoomImprovementName.StrongBox], RoomImprovementParameterName.Capacity));
        }

        private static SoldierOperationDTO SoldierAnswer(Player player, SoldierDTO soldier)
        {
            return new SoldierOperationDTO { Soldier = soldier, Balance = player.Money, SkillPoints = player.SkillPoints, SoldierXP = player.SoldierXP };
        }

        private static SkillSlotOperationDTO SlotAnswer(Player player, SkillSlotDTO slot)
        {
            return new SkillSlotOperationDTO { Slot = slot, Balance = player.Money, SkillPoints = player.SkillPoints, SoldierXP = player.SoldierXP };
        }

        private static ArmyOperationDTO ArmyAnswer(ClientConfig config, Player player)
        {
            var dto = player.ToDTO(config);
            return new ArmyOperationDTO { Army = dto.Army, Arsenal = dto.Arsenal, Balance = player.Money, SkillPoints = player.SkillPoints, SoldierXP = player.SoldierXP };
        }

        private static RecruitingFieldOperationDTO FieldAnswer(Player player)
        {
            return new RecruitingFieldOperationDTO
            {
                RecruitingField = new RecruitingFieldDTO { Rookies = player.Rookies, Timer = player.RookiesTimer },
                Balance = player.Money,
                SkillPoints = player.SkillPoints,
                SoldierXP = player.SoldierXP
            };
        }
    }
}
