/*
 * Converts the server's DTOs into client data by building each object and converting nested DTOs
 * through the other ToEntity overloads. Because these are extension methods, a null child DTO can
 * still call ToEntity and simply yields null. Missing lists become empty lists rather than null.
 * Overloads are chosen by the static type of the argument, which decides which data class is
 * built.
 */
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

/// <summary>
/// Turns the server's DTOs into the client's data classes. Each method is an extension, so it is
/// called either as EntitiesDtoMapper.ToEntity(dto) or as dto.ToEntity(). A null DTO gives null.
/// </summary>
public static class EntitiesDtoMapper
{
    /// <summary>
    /// Absent parts fall back to defaults: null Money becomes Money.Zero, null battle stats give 0
    /// battles won, and a null strong box gives default(DateTime). The army is named after the
    /// player, and the server's gold multiplier becomes RevenueMultiplier.
    /// </summary>
    public static PlayerProfileData ToEntity(this PlayerDTO dto)
    {
        if (dto == null)
        {
            return null;
        }

        return new PlayerProfileData
        {
            Id = dto.Id,
            Name = dto.Name,
            AuthToken = dto.AuthToken,
            Country = dto.Country,
            Money = dto.Money ?? Money.Zero,
            SkillPoints = dto.SkillPoints,
            SoldierXP = dto.SoldierXP,
            GameRating = dto.GameRating,
            BattlesWon = dto.BattlesStats != null ? dto.BattlesStats.BattlesWon : 0,
            IAPCount = dto.IAPCount,
            RevenueMultiplier = dto.GoldMultiplier,
            Army = dto.Army.ToEntity(dto.Name),
            ArsenalSlots = dto.Arsenal.ToEntity(),
            TrainingField = dto.RecruitingField.ToEntity(),
            MilitaryBase = dto.MilitaryBase,
            StrongBoxLastCollect = dto.StrongBox != null ? dto.StrongBox.LastCollect : default(System.DateTime),
            CampaignProgressData = dto.CampaignProgress.ToEntity(),
            FarmProgress = dto.FarmProgress,
            BossProgress = dto.BossProgress,
            LadderProgress = dto.LadderProgress,
            VipCampaignProgress = dto.VipCampaignProgress,
            CurrentMissionData = dto.BattlePreparingState.ToEntity(),
            VipSubscription = dto.VipSubscription.ToEntity(),
            SocialConnections = dto.SocialConnections,
            Inventory = dto.Inventory.ToEntity(),
            TutorialProgress = dto.TutorialProgress
        };
    }

    public static ArmyData ToEntity(this ArmyDTO dto, string armyName)
    {
        if (dto == null)
        {
            return null;
        }

        // A null soldier list becomes an empty list; a null entry inside it stays null.
        return new ArmyData
        {
            Name = armyName,
            Soldiers = (dto.Soldiers ?? Enumerable.Empty<SoldierDTO>()).Select(item => item.ToEntity()).ToList(),
            Evolution = dto.Evolution.ToEntity(),
            IsArsenalExtraSlotsUnlocked = dto.IsArsenalExtraSlotsUnlocked,
            FreeTrainingResetsCount = dto.FreeTrainingResetsCount
        };
    }

    /// <summary>
    /// The occupied slots as sent, and an empty unlocked slot for each free one, at the indices
    /// the occupied slots leave. Arsenal indices start at Constants.ArsenalSlotsStartIndex.
    /// </summary>
    public static IList<SkillSlot> ToEntity(this ArsenalDTO dto)
    {
        if (dto == null)
        {
            return null;
        }

        // Start from the occupied slots, whose indices come from the server.
        var slots = (dto.OccupiedSlots ?? Enumerable.Empty<SkillSlotDTO>()).Select(item => item.ToEntity()).ToList();
        int startIndex = Dranera.PocketTroopers.Common.Constants.ArsenalSlotsStartIndex;
        // Example: start index S, occupied slots at S and S+2, one free slot. Then slotsEnd is
        // S+3, the loop visits S, S+1 and S+2, adds an unlocked empty slot only at S+1, and the
        // sorted result is S, S+1, S+2.
        int slotsEnd = startIndex + slots.Count + dto.FreeSlotsCount;
        for (int index = startIndex; index < slotsEnd; index++)
        {
            if (slots.All(slot => slot.Index != index))
            {
                slots.Add(new SkillSlot(index, null, SlotState.Unlocked));
            }
        }

        // Sorting places the added free slots between the occupied ones in index order.
        return slots.OrderBy(slot => slot.Index).ToList();
    }

    /// <summary>
    /// A slot for an active skill becomes an ActiveSkillSlot.
    /// </summary>
    public static SkillSlot ToEntity(this SkillSlotDTO dto)
    {
        if (dto == null)
        {
            return null;
        }

        // A null Entity produces a slot with a null skill.
        var skill = dto.Entity.ToEntity();
        return dto.ForActive ? new ActiveSkillSlot(dto.Index, skill, dto.State) : new SkillSlot(dto.Index, skill, dto.State);
    }

    public static Skill ToEntity(this SkillData data)
    {
        return data != null ? new Skill(data) : null;
    }

    /// <summary>
    /// Only the shared soldier fields are filled. A SoldierDTO passed in through an
    /// AbstractSoldierDTO variable comes here and yields the base data class, because the overload
    /// is picked at compile time.
    /// </summary>
    public static AbstractSoldierData ToEntity(this AbstractSoldierDTO dto)
    {
        if (dto == null)
        {
            return null;
        }

        var data = new AbstractSoldierData();
        FillSoldier(data, dto);
        return data;
    }

    public static SoldierData ToEntity(this SoldierDTO dto)
    {
        if (dto == null)
        {
            return null;
        }

        // Null wound or training stays null; otherwise they are rebuilt from their timers.
        var data = new SoldierData
        {
            Experience = dto.Experience,
            IsFighter = dto.IsFighter,
            FightingSquadIndex = dto.FightingSquadIndex,
            Status = dto.Status,
            MissionsCount = dto.MissionsCount,
            FreeTrainingsCount = dto.FreeTrainingsCount,
            FreeTrainingResetsCount = dto.FreeTrainingResetsCount,
            Wound = dto.Wound != null ? new Wound(dto.Wound.Name, dto.Wound.Timer) : null,
            Training = dto.Training != null ? new Training(dto.Training.Timer, dto.Training.Points, dto.Training.Distribution) : null
        };
        // The fields shared with the base data class are copied last, by the same helper the base
        // overload uses.
        FillSoldier(data, dto);
        return data;
    }

    /// <summary>
    /// A soldier's grade-up evolution becomes a SoldierGradeEvolution.
    /// </summary>
    public static Evolution ToEntity(this EvolutionDTO dto)
    {
        if (dto == null)
        {
            return null;
        }

        // The check uses the runtime type, so a soldier evolution keeps its SoldierId even when it
        // is held as an EvolutionDTO; any other evolution keeps only its timer.
        var soldierEvolution = dto as SoldierEvolutionDTO;
        return soldierEvolution != null ? new SoldierGradeEvolution(soldierEvolution.Timer, soldierEvolution.SoldierId) : new Evolution(dto.Timer);
    }

    public static TrainingFieldData ToEntity(this RecruitingFieldDTO dto)
    {
        if (dto == null)
        {
            return null;
        }

        // A null rookie list becomes empty.
        return new TrainingFieldData(dto.Rookies ?? Enumerable.Empty<Rookie>(), dto.Timer);
    }

    public static CampaignProgressData ToEntity(this CampaignProgressDTO dto)
    {
        if (dto == null)
        {
            return null;
        }

        // A null mission list becomes an empty list through ToEntities.
        return new CampaignProgressData
        {
            Name = dto.Name,
            MissionId = dto.MissionId,
            IsCompleted = dto.IsCompleted,
            Missions = dto.Missions.ToEntities().ToList()
        };
    }

    public static FarmProgressData ToEntity(this FarmProgressDTO dto)
    {
        if (dto == null)
        {
            return null;
        }

        // The missions version is passed on with the missions so the data can tell which mission
        // list it holds.
        return new FarmProgressData(dto.MissionsVersion, dto.Missions.ToEntities());
    }

    public static BattlePreparingStateData ToEntity(this BattlePreparingStateDTO dto)
    {
        if (dto == null)
        {
            return null;
        }

        // Some fields are renamed: LocationBack becomes BattleLocationBack and WaveIndex becomes
        // CurrentWaveIndex.
        return new BattlePreparingStateData
        {
            BattleType = dto.BattleType,
            BattleLocationBack = dto.LocationBack,
            BattleInfo = dto.BattleInfo,
            MissionId = dto.MissionId,
            CurrentWaveIndex = dto.WaveIndex,
            WavesCount = dto.WavesCount,
            CurrentReward = dto.CurrentReward,
            PreparingTimer = dto.PreparingTimer
        };
    }

    /// <summary>
    /// An opponent under a shield cannot be attacked, so it is not available.
    /// </summary>
    public static RaidOpponentData ToEntity(this RaidOpponentDTO dto)
    {
        if (dto == null)
        {
            return null;
        }

        return new RaidOpponentData
        {
            Id = dto.Id,
            Name = dto.Name,
            Soldiers = (dto.Soldiers ?? Enumerable.Empty<SoldierDTO>()).Select(item => item.ToEntity()).ToList(),
            PossibleReward = dto.PossibleReward,
            RerollRemainingTime = dto.RerollRemainingTime,
            IsAvailable = !dto.HasShield
        };
    }

    /// <summary>
    /// The server's mission lists keep a null where a mission was removed, so the positions of the
    /// others stay; such entries stay null here.
    /// </summary>
    public static IList<MissionSummary> ToEntities(this IEnumerable<MissionSummaryDTO> dtos)
    {
        return (dtos ?? Enumerable.Empty<MissionSummaryDTO>()).Select(item => item.ToEntity()).ToList();
    }

    public static MissionSummary ToEntity(this MissionSummaryDTO dto)
    {
        if (dto == null)
        {
            return null;
        }

        return new MissionSummary
        {
            Id = dto.Id,
            Name = dto.Name,
            Reward = dto.Reward,
            Enemies = (dto.Enemies ?? Enumerable.Empty<MissionEnemySummaryDTO>())
                .Select(item => new MissionEnemySummary { Soldier = item.Enemy.ToEntity(), Count = item.Count })
                .ToList()
        };
    }

    public static VipSubscription ToEntity(this VipSubscriptionDTO dto)
    {
        return dto != null ? new VipSubscription(dto.Id, dto.Timer) : null;
    }

    public static InventoryData ToEntity(this InventoryDTO dto)
    {
        if (dto == null)
        {
            return null;
        }

        // The slot items are kept as DTOs, only copied into a new list.
        return new InventoryData((dto.SlotItems ?? Enumerable.Empty<InventorySlotItemDTO>()).ToList());
    }

    /// <summary>
    /// The battle as the player saw it: the player's squad is the one of the camp the server names.
    /// </summary>
    public static BattleData ToBattleData(this PlayerBattleDTO dto)
    {
        if (dto == null)
        {
            return null;
        }

        var battleInfo = dto.SimulationInfo.BattleInfo;
        // Anything other than Attacker is treated as the defending side. For example, a player in
        // Camp.Defender gets Camp.Attacker as the opponent, so the opponent squad is read from the
        // attacking side.
        var opponentCamp = dto.Camp == Camp.Attacker ? Camp.Defender : Camp.Attacker;
        return new BattleData
        {
            Id = dto.Id,
            SimulationInfo = dto.SimulationInfo,
            PlayerSquadInfo = battleInfo.GetSquad(dto.Camp),
            OpponentSquadInfo = battleInfo.GetSquad(opponentCamp),
            PlayerArmyResult = battleInfo.GetSoldiers(dto.Camp).Select(ToBattleResult).ToList(),
            Reward = dto.Reward,
            BattleResult = dto.Result,
            BattleLocationName = dto.LocationBack != null ? dto.LocationBack.LocationName : default(BattleLocationName),
            PlayerCamp = dto.Camp,
            Taunt = dto.Taunt
        };
    }

    /// <summary>
    /// Builds one soldier's result from the simulation. Level and weapon are taken as they were at
    /// the start of the battle, ExperienceGained and KillsMade become the reward fields, and the
    /// fatal wound gets a new QuickTimer.
    /// </summary>
    private static SoldierBattleResultData ToBattleResult(SoldierInfo soldierInfo)
    {
        return new SoldierBattleResultData
        {
            Id = soldierInfo.Identity.Id,
            Class = soldierInfo.Class,
            Level = soldierInfo.StartLevel,
            Genome = soldierInfo.Genome,
            Name = soldierInfo.FullName.FirstName,
            Nickname = soldierInfo.FullName.Nickname,
            Surname = soldierInfo.FullName.LastName,
            Accuracy = soldierInfo.Accuracy,
            Attack = soldierInfo.Attack,
            Defense = soldierInfo.Defense,
            MaxHealth = soldierInfo.MaxHealth,
            HealthPoints = soldierInfo.HealthPoints,
            Experience = soldierInfo.Experience,
            ExperienceReward = soldierInfo.ExperienceGained,
            KillsReward = soldierInfo.KillsMade,
            PreferredWeapon = soldierInfo.StartWeapon,
            Skills = soldierInfo.Skills.ToArray(),
            BrokenSkills = soldierInfo.BrokenSkills.Select(item => item.ToEntity()).ToArray(),
            Wound = new Wound(soldierInfo.FatalWound, new QuickTimer()),
            WoundName = soldierInfo.FatalWound,
            IsDead = soldierInfo.IsDead
        };
    }

    /// <summary>
    /// Copies the fields that every soldier DTO has; the caller creates the data object and sets
    /// any further fields.
    /// </summary>
    private static void FillSoldier(AbstractSoldierData data, AbstractSoldierDTO dto)
    {
        data.Id = dto.Id;
        data.FullName = dto.FullName;
        data.Class = dto.Class;
        data.Genome = dto.Genome;
        data.Grade = dto.Grade;
        data.Level = dto.Level;
        // A null slot list becomes empty; each slot goes through the SkillSlotDTO overload, which
        // can give an ActiveSkillSlot.
        data.SkillSlots = (dto.SkillSlots ?? Enumerable.Empty<SkillSlotDTO>()).Select(item => item.ToEntity()).ToList();
        data.Attack = dto.Attack;
        data.Defense = dto.Defense;
        data.Accuracy = dto.Accuracy;
        data.HealthPoints = dto.HealthPoints;
        data.KillsCount = dto.KillsCount;
    }
}
