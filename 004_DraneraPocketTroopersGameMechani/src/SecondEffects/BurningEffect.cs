/*
 * Sets non-resistant targets on fire. Each one gets a BurningAction that carries the attacking
 * soldier and the configured duration and damage, and its damage log entry is marked Burning.
 * Resistant targets are only marked Resistance.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Actions;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.SecondEffects
{
    public class BurningEffect : SecondEffect
    {
        private readonly BurningEffectConfig effectConfig;

        public BurningEffect(BurningEffectConfig effectConfig)
            : base(effectConfig)
        {
            this.effectConfig = effectConfig;
        }

        protected override void ApplyEffect(SecondEffectContext context)
        {
            // One action config is built per call. Every BurningAction created in this loop shares
            // it, and it runs at round start.
            var burningConfig = new ActionConfig(ActionName.Burning, ActionPhase.StartRound);
            var damageLog = context.Log.Parameters.GetParameter<DamageLog>(LogKey.Damage);
            DamageLogItem logItem;
            foreach (var target in context.Targets)
            {
                // The entry is written to without a null check, so the damage log must already
                // hold one for each target.
                logItem = damageLog.GetItem(target.Id, 0);

                if (!target.IsResistant)
                {
                    target.AddAction(new BurningAction(target, burningConfig, context.Soldier, effectConfig.Duration, effectConfig.Damage));
                    logItem.Effect = DamageItemEffect.Burning;
                }
                else
                {
                    logItem.Effect = DamageItemEffect.Resistance;
                }
            }
        }
    }
}
