/*
 * Configures one soldier: its class, starting profile and available skill drops, where the skill
 * list reference can be set only through a constructor.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Common.Configuration
{
	public class SoldierConfig
	{
        /// <summary>
        /// Chains with a new empty list, so AvailableSkills is not null after default construction.
        /// </summary>
        public SoldierConfig() : this(new List<SkillDropConfig>()) {                        
        }
        
        public SoldierConfig(IList<SkillDropConfig> availableSkills)
		{
            AvailableSkills = availableSkills;
		}

		public SoldierClass SoldierClass { get; set; }        
        public SoldierProfile InitialProfile { get; set; }        
        public IList<SkillDropConfig> AvailableSkills { get; private set; }		
	}
}
