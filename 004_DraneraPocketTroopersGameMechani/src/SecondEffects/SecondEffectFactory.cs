/*
 * Builds the SecondEffect subclass for an effect type, casting the shared config to the type that
 * subclass takes.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.SecondEffects
{
    public static class SecondEffectFactory
    {
        public static SecondEffect CreateEffect(SecondEffectType effectType, SecondEffectConfig config)
        {
            // None yields null rather than an effect, so callers must check for null before
            // calling Apply.
            if (effectType == SecondEffectType.None)
            {
                return null;
            }

            switch (effectType)
            {
                case SecondEffectType.Burning:
                    return new BurningEffect((BurningEffectConfig)config);
                case SecondEffectType.ChangeParameter:
                    return new ChangeParameterEffect((ChangeParameterEffectConfig)config);
                case SecondEffectType.Deafen:
                    // Deafen and Stiffness both take HasDurationEffectConfig. A config of the
                    // wrong runtime type makes any of these casts throw InvalidCastException.
                    return new DeafenEffect((HasDurationEffectConfig)config);
                case SecondEffectType.Stiffness:
                    return new StiffnessEffect((HasDurationEffectConfig)config);
                case SecondEffectType.FatalShot:
                    return new FatalShotEffect((FatalShotEffectConfig)config);
                default:
                    throw new System.NotImplementedException(string.Format("The second effect type {0} is not supported yet.", effectType));
            }
        }
    }
}
