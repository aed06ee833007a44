/*
 * Answers configuration lookups from a single SimulationConfig: action configs by key, by skill
 * and level, or every level of a skill, plus the shared factors and a configuration wrapper.
 * Lookups scan config.Actions in order, so the first match wins when entries repeat. A missing
 * config, or a skill with no entries, throws InvalidOperationException instead of returning null
 * or an empty result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Utils;
using Dranera.PocketTroopers.GameMechanics.Configuration;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics
{
    public class SimulationConfigProvider : ISimulationConfigProvider
    {
        private readonly SimulationConfig config;

        public SimulationConfigProvider(SimulationConfig config)
        {
            AssertUtils.NotNull(config, "config");
            this.config = config;
        }

        public ActionConfig GetActionConfiguration(ActionConfigKey key)
        {
            AssertUtils.NotNull(key, "key");

            // Matching is left to ActionConfig.MatchesKey. The error message adds the key's own
            // text after its action name and level.
            var actionConfiguration = config.Actions.FirstOrDefault(item => item.MatchesKey(key));
            if (actionConfiguration == null)
            {
                throw new InvalidOperationException(
                    string.Format(
                        "Failed to get action config for '{0}' action, {1} level. {2}",
                        key.ActionName,
                        key.Level,
                        key));
            }

            return actionConfiguration;
        }

        public ActionConfig GetActionConfiguration(SkillName skillName, int level)
        {
            var actionConfiguration = config.Actions.FirstOrDefault(item => item.SkillName == skillName && item.Level == level);
            if (actionConfiguration == null)
            {
                throw new InvalidOperationException(
                    string.Format("Failed to get action config for '{0}' skill, {1} level.", skillName, level));
            }

            return actionConfiguration;
        }

        public IList<ActionConfig> GetActionsConfiguration(SkillName skillName)
        {
            // ToList makes a new list, so changes to it do not reach config.Actions, though the
            // items inside are shared.
            var actionConfig = config.Actions.Where(item => item.SkillName == skillName).ToList();
            if (actionConfig.Count == 0)
            {
                throw new InvalidOperationException(string.Format("Failed to get action config for '{0}' skill.", skillName));
            }

            return actionConfig;
        }

        public SimulationFactorsConfig GetSimulationFactorsConfig()
        {
            return config.SimulationFactors;
        }

        public ISimulationConfiguration GetSimulationConfiguration()
        {
            // A new wrapper is made on every call, all over the same config.
            return new SimulationConfiguration(config);
        }
    }
}
