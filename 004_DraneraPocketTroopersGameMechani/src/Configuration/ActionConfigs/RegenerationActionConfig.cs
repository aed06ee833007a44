namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
	/// <summary>
	/// Holds parameters of RegenerationAction.
	/// </summary>
	public class RegenerationActionConfig : HasDurationActionConfig
	{
		/// <summary>
		/// Gets or sets amount of health to regenerate per turn.
		/// </summary>
		public int RegenerationAmount { get; set; }
	}
}
