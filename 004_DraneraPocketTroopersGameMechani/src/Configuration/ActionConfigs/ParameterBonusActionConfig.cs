using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
	/// <summary>
	/// Holds parameters of ParameterBonusAction.
	/// </summary>
	public class ParameterBonusActionConfig : HasAmountActionConfig
	{
		/// <summary>
		/// Gets or sets parameter to be changed.
		/// </summary>
		public BaseParameter Parameter { get; set; }
	}
}
