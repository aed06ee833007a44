/*
 * Attack config that adds separate attack and accuracy values to the base settings.
 */
namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
	public class AirStrikeAttackConfig : AttackConfig
	{
		public int AttackValue { get; set; }
		public int AccuracyValue { get; set; }
	}
}
