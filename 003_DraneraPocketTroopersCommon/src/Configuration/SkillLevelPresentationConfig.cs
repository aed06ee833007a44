/*
 * Presentation data for one skill level: weapon stats and a free-form parameter dictionary.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    using System.Collections.Generic;

    public class SkillLevelPresentationConfig : System.ICloneable
    {
        public SkillLevelPresentationConfig()
            : this(new Dictionary<string, object>())
        {
        }

        /// <summary>
        /// Stores the given dictionary itself, so the caller and this object share it.
        /// </summary>
        public SkillLevelPresentationConfig(Dictionary<string, object> parameters)
        {
            this.Parameters = parameters;
        }

        public int Level { get; set; }

        public WeaponStatsConfig WeaponStats { get; set; }

        public Dictionary<string, object> Parameters { get; private set; }

        /// <summary>
        /// MemberwiseClone copies Level. WeaponStats and Parameters are then replaced with fresh
        /// empty objects, so the clone shares no mutable state with the source and carries none of
        /// its stats or parameters.
        /// </summary>
        public object Clone()
        {
            var clone = (SkillLevelPresentationConfig)this.MemberwiseClone();
            clone.WeaponStats = new WeaponStatsConfig();
            clone.Parameters = new Dictionary<string, object>();
            return clone;
        }
    }
}
