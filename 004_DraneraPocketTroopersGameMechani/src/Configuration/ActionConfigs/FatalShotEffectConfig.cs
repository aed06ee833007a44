/*
 * Second-effect settings that add a damage multiplier to the base chance and condition.
 */
namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
    public class FatalShotEffectConfig : SecondEffectConfig
    {
        public double DamageMultiplier { get; set; }
    }
}
