namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
	/// <summary>
	/// Holds parameters of a burning effect, applied once per turn.
	/// </summary>
	public class BurningEffectConfig : HasDurationEffectConfig
	{
		/// <summary>
		/// Gets or sets damage inflicted by burning actors.
		/// </summary>
		public int Damage { get; set; }
	}
}
