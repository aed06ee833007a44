/*
 * Action config with a percent chance, rolled by DisarmAction and RicochetAction.
 */
namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
    public class HasChanceActionConfig : ActionConfig
    {
        public int Chance { get; set; }
    }
}
