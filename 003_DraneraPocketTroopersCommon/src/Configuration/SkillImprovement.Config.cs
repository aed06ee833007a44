/*
 * Describes a skill improvement that steps up as the skill levels. ValuesConfig is an ordered list
 * of steps, and each step holds a required skill level plus arguments for the display-name and
 * description templates. A skill level maps to the last step whose required level it has reached.
 * That step's 1-based position is the improvement value, which is 0 before unlock, and MaxValue is
 * the number of steps. Below the unlock level, the text methods show the first step. Every lookup
 * except MaxValue expects a non-empty list sorted by SkillLevelRequired in ascending order.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dranera.PocketTroopers.Common.Configuration
{
    #region Lib

    public class SkillImprovementConfig
    {
        /// <summary>
        /// Starts with no steps; until steps are added, every method except MaxValue throws
        /// InvalidOperationException, because First and Last find nothing.
        /// </summary>
        public SkillImprovementConfig() : this(new List<SkillImprovementValueConfig>())
        {
        }

        public SkillImprovementConfig(IList<SkillImprovementValueConfig> valuesConfig)
        {
            this.ValuesConfig = valuesConfig;
        }

        public SkillImprovementName Name { get; set; }

        public string DisplayNameTemplate { get; set; }

        public string DescriptionTemplate { get; set; }

        /// <summary>
        /// Counts the steps, so it equals the highest value GetValue can return.
        /// </summary>
        public int MaxValue 
        { 
            get
            {
                return this.ValuesConfig.Count;
            }
        }

        public IList<SkillImprovementValueConfig> ValuesConfig { get; private set; }

        /// <summary>
        /// With steps required at levels 3 and 7, skill levels 1 and 5 both format with the first
        /// step and level 9 formats with the second. Clamping to the unlock level keeps
        /// GetValueConfig from finding no match.
        /// </summary>
        public string GetDisplayName(int skillLevel)
        {
            SkillImprovementValueConfig config;
            int unlockLevel = this.GetUnlockLevel();
            if (skillLevel >= unlockLevel)
            {
                config = this.GetValueConfig(skillLevel);
            }
            else
            { 
                config = this.GetValueConfig(unlockLevel);
            }

            // The template's placeholders index into DisplayNameParams, so a {1} needs at least
            // two entries or string.Format throws FormatException.
            return string.Format(this.DisplayNameTemplate, config.DisplayNameParams.ToArray());
        }

        /// <summary>
        /// Chooses the step the same way as GetDisplayName, but formats DescriptionTemplate with
        /// the step's DescriptionParams.
        /// </summary>
        public string GetDescription(int skillLevel)
        {
            SkillImprovementValueConfig config;
            int unlockLevel = this.GetUnlockLevel();
            if (skillLevel >= unlockLevel)
            {
                config = this.GetValueConfig(skillLevel);
            }
            else
            {
                config = this.GetValueConfig(unlockLevel);
            }

            return string.Format(this.DescriptionTemplate, config.DescriptionParams.ToArray());
        }

        /// <summary>
        /// Treats the first step's required level as the unlock level, which is why the steps must
        /// be sorted.
        /// </summary>
        public int GetUnlockLevel()
        {
            return this.ValuesConfig.First().SkillLevelRequired;
        }

        /// <summary>
        /// With steps at 3 and 7, level 2 gives 0, levels 3 to 6 give 1, and level 7 or above gives
        /// 2.
        /// </summary>
        public int GetValue(int skillLevel)
        {
            if (skillLevel >= this.GetUnlockLevel())
            {
                SkillImprovementValueConfig config = this.GetValueConfig(skillLevel);
                // IndexOf finds this exact step object, since the class does not override Equals,
                // and adding 1 turns its position into a 1-based value.
                return this.ValuesConfig.IndexOf(config) + 1;
            }

            return 0;
        }

        /// <summary>
        /// Because value is 1-based, ValuesConfig[value] is the step after the current one. With
        /// steps at 3 and 7, level 2 returns 3 and level 5 returns 7. Once the last step is
        /// reached, level 8 returns that step's own level of 7.
        /// </summary>
        public int GetNextLevelToUpgrade(int skillLevel)
        { 
            int value = this.GetValue(skillLevel);

            // last improvement level is reached
            if (value == this.MaxValue)
            {
                return this.ValuesConfig.Last().SkillLevelRequired;
            }

            return this.ValuesConfig[value].SkillLevelRequired;
        }

        /// <summary>
        /// Picks the last step whose required level is at or below skillLevel. Last with a
        /// predicate throws InvalidOperationException when no step qualifies, so callers pass a
        /// level no lower than the unlock level.
        /// </summary>
        private SkillImprovementValueConfig GetValueConfig(int skillLevel)
        {
            return this.ValuesConfig.Last(item => item.SkillLevelRequired <= skillLevel);
        }
    }

    /// <summary>
    /// One improvement step: the required skill level plus the argument lists for the two
    /// templates.
    /// </summary>
    public class SkillImprovementValueConfig
    {
        /// <summary>
        /// Starts both argument lists empty; the setters are private, so entries are added to the
        /// lists rather than replacing them.
        /// </summary>
        public SkillImprovementValueConfig()
        : this(new System.Collections.ObjectModel.Collection<string>(), new System.Collections.ObjectModel.Collection<string>())
        {
        }

        public SkillImprovementValueConfig(
            System.Collections.ObjectModel.Collection<string> displayNameParams,
            System.Collections.ObjectModel.Collection<string> descriptionParams)
        {
            this.DisplayNameParams = displayNameParams;
            this.DescriptionParams = descriptionParams;
        }

        public int SkillLevelRequired { get; set; }

        public System.Collections.ObjectModel.Collection<string> DisplayNameParams { get; private set; }

        public System.Collections.ObjectModel.Collection<string> DescriptionParams { get; private set; }
    }

    #endregion
}
