/*
 * Action config with one integer amount. RocketCarrierAction uses it as extra launcher rounds.
 */
namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
    public class HasAmountActionConfig : ActionConfig
    {
        public int Amount { get; set; }
    }
}
