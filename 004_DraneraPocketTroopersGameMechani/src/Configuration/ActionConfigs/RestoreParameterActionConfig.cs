using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
	/// <summary>
	/// Holds parameters of RestoreParameterActionConfig.
	/// </summary>
	public class RestoreParameterActionConfig : HasDurationActionConfig
	{
		/// <summary>
		/// Gets or sets the parameter to be added.
		/// </summary>
		public BaseParameter Parameter { get; set; }

		/// <summary>
		/// Gets or sets the amount to add to restored parameter.
		/// </summary>
		public int AddValue { get; set; }
	}
}
