/*
 * Holds how a skill is shown: a list of per-level rows carrying weapon stats, and a list of
 * improvements. Each stat getter returns the stat for an exact level only when its Has flag is on
 * and a row for that level has weapon stats; otherwise it returns 0. MaxLevel is the row count,
 * not the highest Level value. Clone gives new lists, clones each level row through that row's own
 * Clone, and shares the improvement objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class SkillPresentationConfig : ICloneable
    {
        public SkillPresentationConfig() : this(new List<SkillLevelPresentationConfig>(), new List<SkillImprovementConfig>())
        {
        }

        /// <summary>
        /// Stores the given lists as they are, without copying them.
        /// </summary>
        public SkillPresentationConfig(IList<SkillLevelPresentationConfig> levelsConfig, IList<SkillImprovementConfig> improvementsConfig)
        {
            this.LevelsConfig = levelsConfig;
            this.ImprovementsConfig = improvementsConfig;
        }

        public SkillName Skill { get; set; }

        public string Name { get; set; } // localization key

        /// <summary>
        /// Equals the row count, so it matches the top level only when the rows run from 1 to n
        /// without gaps or duplicates.
        /// </summary>
        public int MaxLevel 
        {
            get
            {
                return this.LevelsConfig.Count;
            }
        }

        public bool HasDamage { get; set; }

        public bool HasRange { get; set; }

        public bool HasAmmo { get; set; }

        public bool HasAccuracy { get; set; }

        public IList<SkillLevelPresentationConfig> LevelsConfig { get; private set; }

        public IList<SkillImprovementConfig> ImprovementsConfig { get; private set; }

        /// <summary>
        /// Returns 0 when HasDamage is off, when no row has this exact level, or when that row has
        /// no WeaponStats, so a 0 cannot tell a zero-damage level from a missing one.
        /// </summary>
        public int GetDamage(int skillLevel)
        {
            if (this.HasDamage)
            {
                SkillLevelPresentationConfig skillLevelConfig = this.GetSkillLevelConfig(skillLevel);
                if (skillLevelConfig != null && skillLevelConfig.WeaponStats != null)
                {
                    return skillLevelConfig.WeaponStats.Damage;
                }
            }

            return 0;
        }

        /// <summary>
        /// Uses the same gating as GetDamage, switched by HasRange.
        /// </summary>
        public int GetRange(int skillLevel)
        {
            if (this.HasRange)
            {
                SkillLevelPresentationConfig skillLevelConfig = this.GetSkillLevelConfig(skillLevel);
                if (skillLevelConfig != null && skillLevelConfig.WeaponStats != null)
                {
                    return skillLevelConfig.WeaponStats.Range;
                }
            }

            return 0;
        }

        /// <summary>
        /// Uses the same gating as GetDamage, switched by HasAmmo.
        /// </summary>
        public int GetAmmo(int skillLevel)
        {
            if (this.HasAmmo)
            {
                SkillLevelPresentationConfig skillLevelConfig = this.GetSkillLevelConfig(skillLevel);
                if (skillLevelConfig != null && skillLevelConfig.WeaponStats != null)
                {
                    return skillLevelConfig.WeaponStats.Ammo;
                }
            }

            return 0;
        }

        /// <summary>
        /// Uses the same gating as GetDamage, switched by HasAccuracy; the value is a percent.
        /// </summary>
        public int GetAccuracy(int skillLevel)
        {
            if (this.HasAccuracy)
            {
                SkillLevelPresentationConfig skillLevelConfig = this.GetSkillLevelConfig(skillLevel);
                if (skillLevelConfig != null && skillLevelConfig.WeaponStats != null)
                {
                    return skillLevelConfig.WeaponStats.Accuracy;
                }
            }

            return 0;
        }

        /// <summary>
        /// MemberwiseClone copies the name, skill and flags. Both lists are then replaced, so the
        /// clone never holds the source's list instances.
        /// </summary>
        public object Clone()
        {
            SkillPresentationConfig clone = (SkillPresentationConfig)this.MemberwiseClone();
            clone.LevelsConfig = new List<SkillLevelPresentationConfig>();
            // ImprovementsConfig in the clone is a new list holding the same entries as the source
            // list.
            clone.ImprovementsConfig = new List<SkillImprovementConfig>(this.ImprovementsConfig);
           
            // Keeps the source's row order, so positional reads on the clone see the same
            // sequence.
            foreach (var skillLevelPresentationConfig in this.LevelsConfig)
            {
                clone.LevelsConfig.Add((SkillLevelPresentationConfig)skillLevelPresentationConfig.Clone());
            }

            return clone;
        }

        /// <summary>
        /// Matches Level exactly rather than by position and returns null when no row has that
        /// level; when levels repeat, the first row wins.
        /// </summary>
        private SkillLevelPresentationConfig GetSkillLevelConfig(int skillLevel)
        {
            return this.LevelsConfig.FirstOrDefault(item => item.Level == skillLevel);
        }
    }
}
