namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
	/// <summary>
	/// Holds configuration parameters of <see cref="RepositionAction" />.
	/// </summary>
	public class RepositionActionConfig : HasChanceActionConfig
	{
		/// <summary>
		/// Gets or sets the min reposition distance.
		/// </summary>
		public int MinDistance { get; set; }

		/// <summary>
		/// Gets or sets the max reposition distance.
		/// </summary>
		public int MaxDistance { get; set; }
	}
}
