/*
 * Runs an attack aimed at a soldier chosen by identity rather than at the attacker's current
 * target, and reuses the damage pipeline of AttackAction. The constructor takes the attack and
 * accuracy values from the air-strike attack config. The overrides use those values in place of
 * the soldier's own stats, make every shot of the burst land, and spend nothing per use. The
 * targets are the chosen soldier plus the living soldiers within the damage radius around it.
 */
using System.Linq;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;


namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public class AirStrikeAction : AttackAction
	{
		#region Fields
		readonly SoldierIdentity targetId;
		readonly int damageRadius;
		readonly int attackValue;
		readonly int accuracyValue;
		readonly ActionName actionName;
		#endregion

		#region Constructors
		public AirStrikeAction(Soldier soldier, SoldierIdentity targetId, AttackActionConfig actionConfig, SimulationFactorsConfig simulationFactorsConfig) 
			: base(soldier, actionConfig, simulationFactorsConfig)
		{
			this.targetId = targetId;
			this.damageRadius = actionConfig.AttackConfig.AdditionalDamageArea;
			// The cast throws InvalidCastException when the action's attack config is not an
			// AirStrikeAttackConfig.
			var airStrikeAttackConfig = (AirStrikeAttackConfig)actionConfig.AttackConfig;
			this.attackValue = airStrikeAttackConfig.AttackValue;
			this.accuracyValue = airStrikeAttackConfig.AccuracyValue;
			this.actionName = actionConfig.Name;
		}
		#endregion

		public override AvailabilityResult IsAvailable()
		{
			if (Soldier.IsDead == true)
			{
				return AvailabilityResult.Error("Can't execute action. Soldier is dead.");
			}

			return AvailabilityResult.Ok;
		}

		protected override ICollection<Soldier> GetAllTargets()
		{
			Soldier targetSoldier = GetTargetSoldier();
			Arena arena = Soldier.Arena;
			IList<Soldier> allTargets = arena.GetAliveSoldiersInRadius(targetSoldier.Position, damageRadius);
			allTargets.Add(targetSoldier);
			return allTargets;
		}

		protected override int GetTargetHitsCount(int distanceToTarget)
		{
			// Ignores distance and rolls no dice, so with Burst 3 all three shots count as hits
			// and damage is applied whenever Burst is above zero.
			return Burst;
		}

		protected override void ConsumeAttack()
		{
			// do nothing
		}

		protected override int GetAttackValue()
		{
			return attackValue;
		}

		protected override int GetAccuracyValue()
		{
			return accuracyValue;
		}

		protected override ActionLog CreateActionLog()
		{
			// Built without calling the base version, so the target fields come from the soldier
			// found by targetId, not from Soldier.Target.
			var actionLog = new ActionLog(Soldier.Id, actionName);
			actionLog.Parameters.SetParameter(LogKey.TargetSrcPos, Soldier.Position);

			Soldier target = GetTargetSoldier();
			actionLog.Parameters.SetParameter(LogKey.Target, target.Id);
			actionLog.Parameters.SetParameter(LogKey.TargetPosition, target.Position);
			return actionLog;
		}

		private Soldier GetTargetSoldier()
		{
			Arena arena = Soldier.Arena;
			Army enemyArmy = arena.GetArmy(targetId.Camp);
			// First throws InvalidOperationException if the identified soldier is no longer among
			// the living soldiers of its camp's army.
			return enemyArmy.AliveSoldiersOnArena.First(item => item.Id == targetId);
		}
	}
}
