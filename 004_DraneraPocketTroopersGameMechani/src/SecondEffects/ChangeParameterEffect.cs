/*
 * Applies a temporary change to one base parameter of each non-resistant target and queues its
 * undo. The change is made at once through ChangeParameter, and the log entry records which
 * parameter moved. A RestoreParameterAction carrying the negated amount is then added to the
 * target. Resistant targets are left unchanged and only logged as Resistance.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Actions;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.SecondEffects
{
    public class ChangeParameterEffect : SecondEffect
    {
        private readonly ChangeParameterEffectConfig effectConfig;

        public ChangeParameterEffect(ChangeParameterEffectConfig effectConfig) 
            : base(effectConfig)
        {
            this.effectConfig = effectConfig;
        }

        protected override void ApplyEffect(SecondEffectContext context)
        {
            var damageLog = context.Log.Parameters.GetParameter<DamageLog>(LogKey.Damage);
            DamageLogItem logItem;
            RestoreParameterActionConfig restoreParameterConfig;
            foreach (var target in context.Targets)
            {
                logItem = damageLog.GetItem(target.Id, 0);
                if (!target.IsResistant)
                {
                    target.ChangeParameter(effectConfig.Parameter, effectConfig.AddValue);
                    logItem.Effect = GetDamageItemEffect(effectConfig.Parameter);
                    // The restore always mirrors the change made just above. For example, an
                    // AddValue of 5 applies +5 now and queues a restore of -5.
                    restoreParameterConfig = CreateRestoreActionConfig(-effectConfig.AddValue);
                    target.AddAction(new RestoreParameterAction(target, restoreParameterConfig));
                }
                else
                {
                    logItem.Effect = DamageItemEffect.Resistance;
                }
            }
        }

        private RestoreParameterActionConfig CreateRestoreActionConfig(int addValue)
        {
            // The restore runs at end of turn, is inactive and has zero weight. It reuses the
            // effect's parameter and duration. Each target gets its own config object, since a new
            // one is built on every call.
            var config = new RestoreParameterActionConfig 
                             {
                                 Phase = ActionPhase.EndTurn, 
                                 IsActive = false,
                                 Weight = 0,
                                 Name = ActionName.RestoreParameter, 
                                 Parameter = effectConfig.Parameter, 
                                 AddValue = addValue, 
                                 Duration = effectConfig.Duration 
                             };
            return config;
        }
        
        /// <summary>
        /// Maps Attack, Defense and Accuracy to their log effects. Any other parameter is still
        /// changed and restored, but its log entry shows None.
        /// </summary>
        private static DamageItemEffect GetDamageItemEffect(BaseParameter parameter)
        {
            switch (parameter)
            {
                case BaseParameter.Attack:
                    return DamageItemEffect.AttackParameter;
                case BaseParameter.Defense:
                    return DamageItemEffect.DefenseParameter;
                case BaseParameter.Accuracy:
                    return DamageItemEffect.AccuracyParameter;
                default:
                    return DamageItemEffect.None;
            }
        }
    }
}
