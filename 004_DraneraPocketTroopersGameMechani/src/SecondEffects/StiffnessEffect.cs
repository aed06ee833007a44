/*
 * Makes non-resistant targets immovable: it sets IsImmovable, marks the damage log entry Stiffness
 * and queues a DiscardStiffnessAction for the configured duration. Resistant targets are only
 * marked Resistance.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Actions;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.SecondEffects
{
    public class StiffnessEffect : SecondEffect
    {
        private readonly HasDurationEffectConfig effectConfig;

        public StiffnessEffect(HasDurationEffectConfig effectConfig)
            : base(effectConfig)
        {
            this.effectConfig = effectConfig;
        }

        protected override void ApplyEffect(SecondEffectContext context)
        {
            // One end-of-turn config is shared by every DiscardStiffnessAction made in this call.
            var stiffnessConfig = new ActionConfig(ActionName.Stiffness, ActionPhase.EndTurn);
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
                    // immovable from this point on.
                    target.IsImmovable = true;
                    logItem.Effect = DamageItemEffect.Stiffness;
                    target.AddAction(new DiscardStiffnessAction(target, stiffnessConfig, effectConfig.Duration));
                }
                else
                {
                    logItem.Effect = DamageItemEffect.Resistance;
                }
            }
        }
    }
}
