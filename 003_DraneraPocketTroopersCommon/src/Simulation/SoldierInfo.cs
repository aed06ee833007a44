/*
 * Holds one soldier's battle setup and results: identity, stats, start position and weapon,
 * skills, rewards and counters. Start values sit beside running values, so ExperienceGained and
 * KillsMade give the difference. AddSkill also takes the start weapon from the first weapon skill
 * added while none is set. The public constructor fills defaults and empty lists, while the
 * private one creates only BrokenSkills and leaves the other lists null.
 */
namespace Dranera.PocketTroopers.Common.Simulation
{
    using System.Collections.Generic;
    using System.Linq;
    using Dranera.PocketTroopers.Common.Utils;

    public class SoldierInfo
    {
        public SoldierInfo(SoldierIdentity identity)
        {
            this.Identity = identity;
            this.StartWeapon = WeaponName.None;
            this.Genome = Common.Genome.CreateDefault();
            this.MoneyBonus = Money.Zero;
            this.SkillRewards = new List<SkillData>();
            this.Skills = new List<SkillInfo>();
            this.BrokenSkills = new List<SkillData>();
        }

        private SoldierInfo()
        {
            // Only BrokenSkills gets a list here; Skills and SkillRewards stay null.
            this.BrokenSkills = new List<SkillData>();
        }

        public SoldierIdentity Identity { get; private set; }

        public SoldierGrade Grade { get; set; }
        
        public bool IsFriendSoldier
        {
            // True exactly when FriendSoldierHelp is set.
            get { return FriendSoldierHelp != null; }
        }

        public FriendSoldierHelpInfo FriendSoldierHelp { get; set; }

        public FullName FullName { get; set; }

        /// <summary>
        /// Null until a disposition manager sets it; the managers use null to tell unplaced
        /// soldiers from placed ones.
        /// </summary>
        public Position StartPosition { get; set; }

        public WeaponName StartWeapon { get; set; }

        public int StartLevel { get; set; }

        public int StartExperience { get; set; }

        public int StartKillsCount { get; set; }

        public int Attack { get; set; }

        public int Defense { get; set; }

        public int Accuracy { get; set; }

        public int HealthPoints { get; set; }

        public int Speed { get; set; }

        public int Health { get; set; }

        public int MaxHealth { get; set; }

        public SoldierClass Class { get; set; }

        public Genome Genome { get; set; }

        public Money MoneyBonus { get; set; }

        public int SkillPointsBonus { get; set; }

        public int SoldierXPBonus { get; set; }

        public IEnumerable<SkillData> SkillRewards { get; private set; }

        /// <summary>
        /// The skills the soldier broke in the battle.
        /// </summary>
        public IEnumerable<SkillData> BrokenSkills { get; set; }
        
        public int KillsCount { get; set; }

        public int Experience { get; set; }

        public int ExperienceGained
        {
            // Example: StartExperience 120 and Experience 150 give 30.
            get { return Experience - StartExperience; }
        }

        public int KillsMade
        {
            // Example: StartKillsCount 4 and KillsCount 7 give 3 kills made in this battle.
            get { return KillsCount - StartKillsCount; }
        }
        
        public WoundName FatalWound { get; set; }

        public bool IsDead { get; set; }

        /// <summary>
        /// Only code in the same assembly can set this flag.
        /// </summary>
        public bool IsDeleted { get; internal set; }

        public SoldierIdentity DefaultTarget { get; set; }

        public IEnumerable<SkillInfo> Skills { get; private set; }

        public void ResetDefaultTarget()
        {
            DefaultTarget = null;
        }

        public void AddSkill(SkillInfo skill)
        {
            AssertUtils.NotNull(skill, "skill");

            ((ICollection<SkillInfo>)Skills).Add(skill);

            // Only the first weapon skill sets the weapon, and only while StartWeapon is still
            // None. Later weapon skills are stored but leave it alone, and a StartWeapon set by
            // hand beforehand is kept.
            if (StartWeapon == WeaponName.None && SkillUtils.IsWeapon(skill.Name))
            {
                StartWeapon = SkillUtils.GetSkillWeapon(skill.Name);
            }
        }

        public void AddSkills(IEnumerable<SkillInfo> skills)
        {
            AssertUtils.NotNull(skills, "skill");

            // Added in sequence order, so among several weapon skills the first one decides
            // StartWeapon.
            foreach (var skill in skills)
            {
                AddSkill(skill);
            }
        }

        public void AddSkillReward(SkillData skillReward)
        {
            // The cast appends to the list made by the public constructor.
            AssertUtils.NotNull(skillReward, "skillReward");
            ((ICollection<SkillData>)SkillRewards).Add(skillReward);
        }

        public void AddSkillRewards(IEnumerable<SkillData> skillRewards)
        {
            AssertUtils.NotNull(skillRewards, "skillRewards");
            
            foreach (SkillData skillReward in skillRewards)
            {
                AddSkillReward(skillReward);
            }
        }

        public override string ToString()
        {
            // The verbatim string keeps its line break and leading spaces, so the text spans two
            // lines. Grade, the combat stats and BrokenSkills are not printed.
            return string.Format(
                @"Id={0}, Start Position={1}, Max Health={2}, Start Weapon={3}, Skill Points Bonus={4}, Money Bonus={5}, 
                   Skill Reward=[{6}], Kills Count={7}, Experience={8}, Fatal Wound={9}, Is Dead={10}, Is Deleted={11}, Skills=[{12}]",
                Identity,
                StartPosition,
                MaxHealth,
                StartWeapon,
                SkillPointsBonus,
                MoneyBonus,
                string.Join(";", SkillRewards.Select(item => item.ToString()).ToArray()),
                KillsCount,
                Experience,
                FatalWound,
                IsDead,
                IsDeleted,
                string.Join(";", Skills.Select(item => item.ToString()).ToArray()));
        }
    }
}
