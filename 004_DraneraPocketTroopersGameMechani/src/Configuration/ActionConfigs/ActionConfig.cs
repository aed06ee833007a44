/*
 * Base settings shared by soldier actions: name, phase, weight, active flag, level and an optional
 * skill name. A config matches a lookup key when both the action name and the level agree. Clone
 * makes a shallow member-wise copy, which subclasses inherit.
 */
using System;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;

namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
    public class ActionConfig : ICloneable
    {
        protected ActionConfig()
        {
        }

        public ActionConfig(ActionName actionName) : this(actionName, ActionPhase.None)
        {
        }

		public ActionConfig(ActionName actionName, ActionPhase actionPhase)
        {
            Name = actionName;
            Phase = actionPhase;
        }

	    public SkillName? SkillName { get; set; }
        public ActionName Name { get; set; }
        public int Weight { get; set; }
        public ActionPhase Phase { get; set; }
        public bool IsActive { get; set; }
        public int Level { get; set; }

        public virtual bool MatchesKey(ActionConfigKey key)
        {
        	// Phase, weight and skill name are ignored, so configs that differ only in those match
        	// the same key.
        	bool matches = Name == key.ActionName && Level == key.Level;
        	return matches;
        }

        #region ICloneable Members

		public virtual object Clone()
		{
			return MemberwiseClone();
		}
        
        #endregion
    }
}
