using System.Xml.Serialization;
using Dranera.PocketTroopers.Common.Simulation;

namespace Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs
{
	/// <summary>
	/// Holds parameters of MoveAction.
	/// </summary>
	public class MoveActionConfig : ActionConfig
	{
		/// <summary>
		/// Gets or sets the amount the soldier can move.
		/// </summary>
		[XmlIgnore]
		public int CellsToMove { get; set; }
	}
}
