// Stand-in for the game's server: the new player, soldiers and rookies it creates.
using System;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

namespace Server
{
    /// <summary>
    /// Creates soldiers from the configuration through SoldierConfigurationBase and SkillConfigurationBase.
    /// </summary>
    public static class PlayerFactory
    {
        private static readonly string[] FirstNames = { "Jack", "Max", "Bill", "Tony", "Sam", "Nick", "Pete", "Frank" };
        private static readonly string[] LastNames = { "Stone", "Hill", "Brooks", "Walker", "Reed", "Fox", "Gray", "Knox" };

        /// <summary>
        /// A player with a fighting squad of one level 1 Common soldier of each of ConfigBuilder.Classes, starting
        /// money of 10 gold and 500 cash, 50 skill points, every room improvement at its initial level, the
        /// recruiting field full of rookies and its free-generation timer running.
        /// </summary>
        public static Player Create(RegisterRequestDTO request, ClientConfig config, IRandomService random)
        {
            var now = DateTime.UtcNow;
            var player = new Player
            {
                DeviceId = request.DeviceId,
                Name = request.ArmyName.Trim(),
                Country = request.Country,
                PushWooshHardwareId = request.PushWooshHardwareId,
                RegistrationDate = now,
                Money = new Money(10, 500),
                SkillPoints = 50,
                FreeTrainingResetsCount = config.ArmyConfig.FreeTrainingResetsCount,
                StrongBoxLastCollect = now,
                RookiesTimer = new QuickTimer()
            };

            var soldiers = new SoldierConfigurationBase(config);
            foreach (var soldierClass in ConfigBuilder.Classes)
            {
                var profile = soldiers.CreateSoldierProfile(soldierClass, SoldierGrade.Common, Genome.CreateRandom(config.GenomeConfig, random), CreateName(random), 1, 0);
                var soldier = CreateSoldier(player.Soldiers.Count + 1, profile, config);
                soldier.IsFighter = true;
                soldier.FightingSquadIndex = player.Soldiers.Count;
                player.Soldiers.Add(soldier);
            }

            for (int index = 0; index < config.RecruitingFieldConfig.RookiesLimit; index++)
            {
                player.Rookies.Add(CreateRookie(index, config, random));
            }

            player.RookiesTimer.Start(config.RecruitingFieldConfig.FreeGenerationCountRefreshInterval);
            foreach (var improvement in config.MilitaryBaseConfig.Rooms.SelectMany(room => room.ImprovementsConfig))
            {
                player.Improvements[improvement.Name] = improvement.InitialLevel;
            }

            foreach (var reward in config.AdConfig.AdRewardsConfig)
            {
                player.AdRewards.Add(new AdRewardDTO { Name = reward.Name, Advance = reward.InitAdvance });
            }

            BattleRoutes.OfferMissions(player, config);

            return player;
        }

        /// <summary>
        /// A level 1 Common rookie of one of the recruiting field's default classes.
        /// </summary>
        public static Rookie CreateRookie(int index, ClientConfig config, IRandomService random)
        {
            var soldierClass = config.RecruitingFieldConfig.DefaultClasses.SelectRandom(random);
            var profile = new SoldierConfigurationBase(config).CreateSoldierProfile(soldierClass, SoldierGrade.Common, Genome.CreateRandom(config.GenomeConfig, random), CreateName(random), 1, 0);
            return new Rookie(index, profile);
        }

        /// <summary>
        /// A ready soldier made from a profile: its level follows from the experience, and it gets as many active
        /// skill slots as the highest ActiveSkillsLimit, unlocked up to its level's limit, holding the profile's
        /// initial skills in order (SkillData.Value is the skill's points).
        /// </summary>
        public static SoldierDTO CreateSoldier(int id, SoldierProfile profile, ClientConfig config)
        {
            var stats = profile.InitialStats;
            var skills = new SkillConfigurationBase(config);
            int level = new SoldierConfigurationBase(config).GetLevel(stats.Experience);
            int unlockedSlots = config.SoldierLevelsConfig.First(item => item.Level == level).ActiveSkillsLimit;
            var slots = Enumerable.Range(0, config.SoldierLevelsConfig.Max(item => item.ActiveSkillsLimit)).Select(index => new SkillSlotDTO
            {
                Index = index,
                ForActive = true,
                State = index < unlockedSlots ? SlotState.Unlocked : SlotState.Locked,
                Entity = index < stats.InitialSkills.Count
                    ? new SkillData { Name = stats.InitialSkills[index].Skill, Grade = skills.GetGrade(stats.InitialSkills[index].Level), Value = skills.GetPoints(stats.InitialSkills[index].Level) }
                    : null
            }).ToList();

            return new SoldierDTO
            {
                Id = id,
                FullName = profile.FullName,
                Class = profile.Class,
                Genome = profile.Genome,
                Grade = stats.Grade,
                Level = level,
                SkillSlots = slots,
                Attack = stats.Attack,
                Defense = stats.Defense,
                Accuracy = stats.Accuracy,
                HealthPoints = stats.HealthPoints,
                Experience = stats.Experience,
                Status = SoldierStatus.Ready,
                FreeTrainingResetsCount = config.ArmyConfig.FreeTrainingResetsCount
            };
        }

        private static FullName CreateName(IRandomService random)
        {
            return new FullName(FirstNames.SelectRandom(random), LastNames.SelectRandom(random));
        }
    }
}
