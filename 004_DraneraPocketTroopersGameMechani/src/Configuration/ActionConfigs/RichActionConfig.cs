using System.Xml.Serialization;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;

namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
	/// <summary>
	/// Holds parameters of RichAction.
	/// </summary>
	public class RichActionConfig : ActionConfig
	{
		/// <summary>
		/// Gets bonus amount.
		/// </summary>
		public Money Bonus { get; set; }
	}
}
