/*
 * Describes one room improvement: its per-level configs, its per-level numeric parameters, and its
 * initial level and visibility. Each getter that takes a level resolves it through
 * GetLevelConfiguration, which matches the entry's Level property, and throws
 * InvalidOperationException when no entry matches. Parameters are looked up by name and then
 * indexed by level.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// The possible upgrades that can be applied to current room.
    /// </summary>
    public class RoomImprovementConfig
    {
        /// <summary>
        /// Improvements are visible unless configuration clears the flag.
        /// </summary>
        public RoomImprovementConfig()
        {
            this.IsVisible = true;
            this.LevelConfigs = new Collection<RoomImprovementLevelConfig>();
            this.Parameters = new Collection<RoomImprovementParameter>();
        }

        public RoomImprovementName Name { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public Collection<RoomImprovementLevelConfig> LevelConfigs { get; private set; }
        
        public Collection<RoomImprovementParameter> Parameters { get; private set; }

        /// <summary>
        /// Assumes one LevelConfigs entry per level starting at 0. Four entries give a maximum
        /// level of 3, and an empty list gives -1.
        /// </summary>
        public int MaxLevel
        {
            get { return this.LevelConfigs.Count - 1; }
        }

        public int InitialLevel { get; set; }

        public bool IsVisible { get; set; }

        /// <summary>
        /// Returns the cost stored on the given level's entry. This and the two requirement getters
        /// below throw where GetLevelConfiguration would return null.
        /// </summary>
        public Money GetUpgradeCost(int improvementLevel)
        {
            var config = this.GetLevelConfiguration(improvementLevel);

            if (config == null)
            {
                throw new InvalidOperationException(
                    string.Format("Can't find improvement configuration for level {0}", improvementLevel));
            }

            return config.UpgradeCost;
        }

        /// <summary>
        /// Null means this level's upgrade needs no other improvement.
        /// </summary>
        public RoomImprovementName? GetImprovementRequiredForUpgrade(int improvementLevel)
        {
            var config = this.GetLevelConfiguration(improvementLevel);

            if (config == null)
            {
                throw new InvalidOperationException(
                    string.Format("Can't find improvement configuration for level {0}", improvementLevel));
            }

            return config.RequiredImprovementName;
        }

        /// <summary>
        /// Gives the level that RequiredImprovementName must reach. It is only meaningful when that
        /// name is set.
        /// </summary>
        public int GetImprovementLevelRequiredForUpgrade(int improvementLevel)
        {
            var config = this.GetLevelConfiguration(improvementLevel);

            if (config == null)
            {
                throw new InvalidOperationException(
                    string.Format("Can't find improvement configuration for level {0}", improvementLevel));
            }

            return config.RequiredImprovementLevel;
        }

        /// <summary>
        /// Uses the first parameter with a matching name and reads its value for the level.
        /// GetValue throws when the level is outside its value list, and this method throws when no
        /// parameter has the name.
        /// </summary>
        public double GetParameter(int improvementLevel, RoomImprovementParameterName parameterName)
        {
            foreach (var parameter in this.Parameters)
            {
                if (parameter.Name == parameterName)
                {
                    return parameter.GetValue(improvementLevel);
                }
            }

            throw new InvalidOperationException(string.Format("Can't find parameter with name {0}", parameterName));
        }

        /// <summary>
        /// Matches on each entry's Level property, not its position in the list, and returns the
        /// first match or null.
        /// </summary>
        public RoomImprovementLevelConfig GetLevelConfiguration(int improvementLevel)
        {
            foreach (var levelConfig in this.LevelConfigs)
            {
                if (levelConfig.Level == improvementLevel)
                {
                    return levelConfig;
                }
            }

            return null;
        }
    }
}
