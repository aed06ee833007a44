using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
	/// <summary>
	/// Holds parameters of ParameterRedistributionAction.
	/// </summary>
	public class ParameterRedistributionActionConfig : ActionConfig
	{
		/// <summary>
		/// Gets or sets the parameter to be increased.
		/// </summary>
		public BaseParameter ParameterToIncrease { get; set; }

		/// <summary>
		/// Gets or sets the amount of the parameter to be increased.
		/// </summary>
		public int IncreaseAmount { get; set; }

		/// <summary>
		/// Gets or sets the parameter to be decreased.
		/// </summary>
		public BaseParameter ParameterToDecrease { get; set; }

		/// <summary>
		/// Gets or sets the amount of the parameter to be decreased.
		/// </summary>
		/// <remarks>Negative value expected.</remarks>
		public int DecreaseAmount { get; set; }
	}
}
