/*
 * Action config that holds a heal amount and a number of usages.
 */
namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
	public class HealActionConfig : ActionConfig
    {
	    public int HealAmount { get; set; }
        public int Usages { get; set; }
	}
}
