/*
 * Passive disarm effect. Executing the action hooks a handler onto the DamageApplied event of each
 * of the soldier's attack actions. From then on, each damage those actions apply can make a
 * living, armed victim drop its weapon, using the config's percent chance. The victim's entry in
 * the damage log is then flagged as a disarm.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
    public class DisarmAction : SoldierAction
    {
        private readonly HasChanceActionConfig config;

        public DisarmAction(Soldier soldier, HasChanceActionConfig config)
            : base(soldier, config)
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
            return AvailabilityResult.Ok;
        }

        private void SubscribeToDamageAppliedEvents()
        {
            foreach (AttackAction action in Soldier.GetAttackActions())
            {
                // Removing the handler before adding it keeps one handler per attack action, so
                // executing this action again does not stack extra disarm rolls.
                action.DamageApplied -= HandleDamageAppliedEvent;
                action.DamageApplied += HandleDamageAppliedEvent;
            }
        }

        private void HandleDamageAppliedEvent(object sender, DamageEventArgs e)
        {
            Soldier victim = e.Victim;
            // Dead or unarmed victims fail the first checks, so the chance roll is not made for
            // them.
            if (!victim.IsDead && victim.CurrentWeapon != null && RandomService.CheckChanceInPercents(config.Chance))
            {
                victim.DropWeapon();
                DamageLogItem damage = e.DamageLog.GetItem(e.Victim.Id, 0);
                damage.IsDisarm = true;
            }
        }
    }
}
