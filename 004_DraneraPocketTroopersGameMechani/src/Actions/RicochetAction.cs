/*
 * Ricochet effect for weapon attacks. Executing the action hooks a handler onto DamageApplied of
 * each of the soldier's WeaponAttackActions. After a hit, the handler keeps rolling the percent
 * chance. Each success picks a random enemy not yet hit in this chain, deals it the first victim's
 * damage amount, and appends an entry to the same damage log, which is marked as a ricochet.
 */
using System.Collections.Generic;
using System.Linq;

using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public class RicochetAction : SoldierAction
	{
        private readonly HasChanceActionConfig config;

		public RicochetAction(Soldier soldier, HasChanceActionConfig config) : base(soldier, config)
		{
            this.config = config;
		}

        public override ActionLog Execute()
        {
            ActionLog log = base.Execute();
            SubscribeToDamageAppliedEvents();
            return log;
        }
        
        public override AvailabilityResult IsAvailable()
		{
            if (Soldier.IsDead)
            {
                return AvailabilityResult.Error("Can't execute action. Soldier is dead.");
            }
            if (!Soldier.GetWeapons().Any())
            {
                return AvailabilityResult.Error("Soldier does not have any weapon equipped.");
            }
            return AvailabilityResult.Ok;
		}

        private void SubscribeToDamageAppliedEvents()
        {
            foreach (var action in Soldier.GetAttackActions().OfType<WeaponAttackAction>())
            {
                // Removing the handler before adding it keeps one handler per attack action across
                // repeated Execute calls.
                action.DamageApplied -= HandleDamageAppliedEvent;
                action.DamageApplied += HandleDamageAppliedEvent;
            }
        }

        private void HandleDamageAppliedEvent(object sender, DamageEventArgs e)
        {
            var firstTarget = e.Victim;
            var affectedSoldiers = new List<Soldier> { firstTarget };
            DamageLogItem damage = e.DamageLog.GetItem(e.Victim.Id, 0);
            // The loop ends on the first failed roll or when no unhit enemy remains. Example: with
            // Chance 50, one bounce follows half of all hits and a second bounce follows about a
            // quarter.
            while (RandomService.CheckChanceInPercents(config.Chance))
            {
                Soldier nextTarget = Soldier.Arena.GetRandomEnemy(Soldier, affectedSoldiers);
                if (nextTarget == null)
                {
                    return;
                }
                affectedSoldiers.Add(nextTarget);
                // Each bounce reuses the amount from the first victim's log entry, so later
                // targets take the same damage.
                Soldier.CauseDamage(nextTarget, damage.Amount, false);
                var newDamageItem = new DamageLogItem(nextTarget.Id, damage.Amount, nextTarget.IsDead);
                e.DamageLog.IsRicochet = true;
                e.DamageLog.AddItem(newDamageItem);
            }
        }
    }
}
