/*
 * Raises the damage already logged for each target by a configured multiplier, deals the extra
 * damage from the acting soldier, and records whether the target died.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.SecondEffects
{
    using System;

    public class FatalShotEffect : SecondEffect
    {
        private readonly double damageMultiplier;

        public FatalShotEffect(FatalShotEffectConfig effectConfig)
            : base(effectConfig)
        {
            damageMultiplier = effectConfig.DamageMultiplier;
        }

        protected override void ApplyEffect(SecondEffectContext context)
        {
            var damageLog = context.Log.Parameters.GetParameter<DamageLog>(LogKey.Damage);
            DamageLogItem logItem;
            foreach (var target in context.Targets)
            {
                logItem = damageLog.GetItem(target.Id, 0);
                // Extra damage is the logged amount times (multiplier - 1), rounded. For example,
                // 40 logged with a multiplier of 1.5 gives 20 more, for 60 in total. A multiplier
                // of 1 adds nothing.
                var addDamage = (int)Math.Round(logItem.Amount * (damageMultiplier - 1));
                context.Soldier.CauseDamage(target, addDamage, true);
                logItem.Amount += addDamage;
                // A kill marks the entry both fatal and mortal. A survivor is marked critical
                // instead. No resistance check is made here.
                if (target.IsDead)
                {
                    logItem.IsFatal = true;
                    logItem.IsMortal = true;
                    
                }
                else
                {
                    logItem.IsCritical = true;
                }
            }
        }
    }
}
