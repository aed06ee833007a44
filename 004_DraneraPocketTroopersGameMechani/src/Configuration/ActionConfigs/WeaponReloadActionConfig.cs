using System.Xml.Serialization;
using Dranera.PocketTroopers.Common.Simulation;

namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
	/// <summary>
	/// Holds parameters of WeaponReloadAction.
	/// </summary>
	public class WeaponReloadActionConfig : ActionConfig
	{
		/// <summary>
		/// Gets or sets number of reloads available for action.
		/// </summary>
		public int ReloadsAvailable { get; set; }
	}
}
