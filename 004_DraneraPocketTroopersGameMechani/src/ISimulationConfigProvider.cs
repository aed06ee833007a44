/*
 * Declares the lookups for simulation settings: action configurations by key, or by skill name and
 * level, the full list for a skill, the simulation factors and the simulation configuration.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.GameMechanics.Configuration;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics
{
    public interface ISimulationConfigProvider
    {
        ActionConfig GetActionConfiguration(ActionConfigKey key);

        ActionConfig GetActionConfiguration(SkillName skillName, int level);

        /// <summary>
        /// Returns every action configuration for one skill rather than a single level.
        /// </summary>
        IList<ActionConfig> GetActionsConfiguration(SkillName skillName);

        SimulationFactorsConfig GetSimulationFactorsConfig();

        ISimulationConfiguration GetSimulationConfiguration();
    }
}
