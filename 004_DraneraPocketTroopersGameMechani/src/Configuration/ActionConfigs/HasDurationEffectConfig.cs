/*
 * Second-effect settings that add a duration to the base chance and condition.
 */
namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
    public class HasDurationEffectConfig : SecondEffectConfig
    {
        public int Duration { get; set; }
    }
}
