/*
 * Holds one skill's configuration: per-level entries, improvement entries, and flags for which
 * weapon stats the skill has. Each stat getter looks up the entry whose Level equals the requested
 * level. It returns that entry's weapon stat only when the matching flag is set, and 0 otherwise.
 * MaxLevel is derived from the level list, and Clone gives a copy whose level entries can be
 * edited separately.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class SkillConfig : ICloneable
    {
        /// <summary>
        /// Starts with empty lists, so MaxLevel is 0 and every stat getter returns 0 until entries
        /// are added.
        /// </summary>
        public SkillConfig() : this(new List<SkillLevelPresentationConfig>(), new List<SkillImprovementConfig>())
        {
        }

        /// <summary>
        /// The lists are stored as given, not copied, so later changes made by the caller show
        /// through here.
        /// </summary>
        public SkillConfig(IList<SkillLevelPresentationConfig> levelsConfig, IList<SkillImprovementConfig> improvementsConfig)
        {
            LevelsConfig = levelsConfig;
            ImprovementsConfig = improvementsConfig;
        }

        public SkillName Skill { get; set; }
        public string Name { get; set; }
        public int MaxLevel
        {
            // Counts entries rather than reading the highest Level, and skips entries at level 100
            // or above. Example: levels 1, 2, 3 and 100 give 3.
            get { return LevelsConfig.Count(item => item.Level < 100); }
        }

        public bool HasDamage { get; set; }
        public bool HasRange { get; set; }
        public bool HasAmmo { get; set; }
        public bool HasAccuracy { get; set; }

        public IList<SkillLevelPresentationConfig> LevelsConfig { get; private set; }
        public IList<SkillImprovementConfig> ImprovementsConfig { get; private set; }

        public int GetDamage(int skillLevel)
        {
            // The flag is checked first, so with it off the result is 0 even when the level entry
            // carries weapon stats.
            if (HasDamage)
            {
                var skillLevelConfig = GetSkillLevelPresentationConfig(skillLevel);
                if (skillLevelConfig != null && skillLevelConfig.WeaponStats != null)
                {
                    return skillLevelConfig.WeaponStats.Damage;
                }
            }
            // 0 also covers a level with no entry or an entry without WeaponStats, so a missing
            // level looks the same as a real zero.
            return 0;
        }

        public int GetRange(int skillLevel)
        {
            if (HasRange)
            {
                var skillLevelConfig = GetSkillLevelPresentationConfig(skillLevel);
                if (skillLevelConfig != null && skillLevelConfig.WeaponStats != null)
                {
                    return skillLevelConfig.WeaponStats.Range;
                }
            }
            return 0;
        }

        public int GetAmmo(int skillLevel)
        {
            if (HasAmmo)
            {
                var skillLevelConfig = GetSkillLevelPresentationConfig(skillLevel);
                if (skillLevelConfig != null && skillLevelConfig.WeaponStats != null)
                {
                    return skillLevelConfig.WeaponStats.Ammo;
                }
            }
            return 0;
        }

        public int GetAccuracy(int skillLevel)
        {
            if (HasAccuracy)
            {
                var skillLevelConfig = GetSkillLevelPresentationConfig(skillLevel);
                if (skillLevelConfig != null && skillLevelConfig.WeaponStats != null)
                {
                    return skillLevelConfig.WeaponStats.Accuracy;
                }
            }
            return 0;
        }

        public object Clone()
        {
            // Copies Skill, Name and the four flags; the two list properties are replaced just
            // below.
            var skillConfig = (SkillConfig)MemberwiseClone();

            // Fresh lists keep the clone from sharing list instances with this object; the
            // improvements list holds the same entries as the source.
            skillConfig.LevelsConfig = new List<SkillLevelPresentationConfig>();
            skillConfig.ImprovementsConfig = new List<SkillImprovementConfig>(this.ImprovementsConfig);

            // Each level entry is copied through its own Clone, so changing the clone's levels
            // leaves this object's entries as they were.
            foreach (var item in this.LevelsConfig)
            {
                skillConfig.LevelsConfig.Add((SkillLevelPresentationConfig)item.Clone());
            }
            return skillConfig;
        }

        private SkillLevelPresentationConfig GetSkillLevelPresentationConfig(int skillLevel)
        {
            // The first entry with a matching Level wins, and later duplicates are never read;
            // returns null when none matches.
            var currentLevelConfig = LevelsConfig.FirstOrDefault(item => item.Level == skillLevel);
            return currentLevelConfig;
        }
    }
}
