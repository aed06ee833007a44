/*
 * Deafens non-resistant targets: it sets IsDeafened, marks the damage log entry Deafen and queues
 * a DiscardDeafenAction for the configured duration. Resistant targets are only marked Resistance.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Actions;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.SecondEffects
{
    public class DeafenEffect : SecondEffect
    {
        private readonly HasDurationEffectConfig effectConfig;

        public DeafenEffect(HasDurationEffectConfig effectConfig)
            : base(effectConfig)
        {
            this.effectConfig = effectConfig;
        }

        protected override void ApplyEffect(SecondEffectContext context)
        {
            // One end-of-turn config is shared by every DiscardDeafenAction made in this call.
            var deafenConfig = new ActionConfig(ActionName.DeafenEffect, ActionPhase.EndTurn);
            var damageLog = context.Log.Parameters.GetParameter<DamageLog>(LogKey.Damage);
            DamageLogItem logItem;
            foreach (var target in context.Targets)
            {
                // The entry is used without a null check, so the damage log must already hold one
                // per target.
                logItem = damageLog.GetItem(target.Id, 0);

                if (!target.IsResistant)
                {
                    // The flag is set before the discard action is queued, so the target is
                    // deafened from this point on.
                    target.IsDeafened = true;
                    logItem.Effect = DamageItemEffect.Deafen;
                    target.AddAction(new DiscardDeafenAction(target, deafenConfig, effectConfig.Duration));
                }
                else
                {
                    logItem.Effect = DamageItemEffect.Resistance;
                }
            }
        }
    }
}
