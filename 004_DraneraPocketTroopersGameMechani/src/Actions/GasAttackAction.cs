/*
 * Area attack whose targets are the living soldiers the arena returns within AdditionalDamageArea
 * of the attacker's position. The radius is read once, in the constructor. ConsumeAttack is
 * overridden with an empty body, so whatever the base AttackAction does when an attack is consumed
 * is skipped for this attack.
 */
using System.Collections.Generic;

using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;
using Dranera.PocketTroopers.GameMechanics.Configuration;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
    public class GasAttackAction : AttackAction
    {
        private readonly int damageRadius;

        public GasAttackAction(Soldier soldier, AttackActionConfig actionConfig, SimulationFactorsConfig simulationFactorsConfig)
            : base(soldier, actionConfig, simulationFactorsConfig)
        {
            damageRadius = actionConfig.AttackConfig.AdditionalDamageArea;
        }

        protected override ICollection<Soldier> GetAllTargets()
        {
            Arena arena = Soldier.Arena;
            Position position = Soldier.Position;
            IList<Soldier> targets = arena.GetAliveSoldiersInRadius(position, damageRadius);
            return targets;
        }

        protected override void ConsumeAttack()
        {
        }
    }
}
