using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
	/// <summary>
	/// Holds parameters of ChangeParameterEffect.
	/// </summary>
	public class ChangeParameterEffectConfig : HasDurationEffectConfig
	{
		/// <summary>
		/// Gets or sets parameter to be changed.
		/// </summary>
		public BaseParameter Parameter { get; set; }

		/// <summary>
		/// Gets or sets amount to be added.
		/// </summary>
		public int AddValue { get; set; } 
	}
}
