using System.Xml.Serialization;
using Dranera.PocketTroopers.Common.Simulation;

namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
	/// <summary>
	/// Holds parameters of <see cref="ResurrectionAction" />.
	/// </summary>
	public class ResurrectionActionConfig : ActionConfig
	{
		/// <summary>
		/// Gets or sets the amount of health to heal the dead soldier to.
		/// </summary>
		public int HealAmount { get; set; }

		/// <summary>
		/// Gets or sets the max range to select target to resurrect.
		/// </summary>
		public int MaxRange { get; set; }

		/// <summary>
		/// Gets or sets the max usages of action.
		/// </summary>
		public int MaxUsages { get; set; }
	}
}
