using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Configuration
{
	/// <summary>
	/// Holds configuration values used in game.
	/// </summary>
	public class SimulationConfig
	{
		/// <summary>
		/// Every instance gets this value as its Id, so all simulation configs share one
		/// identifier.
		/// </summary>
		public static readonly string CONFIG_ID = "SimulationConfig";

		public SimulationConfig()
		{
			Id = CONFIG_ID;
		}

		/// <summary>
		/// Gets identification.
		/// </summary>
		[XmlIgnore]
		public string Id { get; private set; }

		/// <summary>
		/// Gets or sets version.
		/// </summary>
		[XmlIgnore]
		public string Version { get; set; }

		/// <summary>
		/// Gets configurations of all the actions in game.
		/// </summary>
		public List<ActionConfig> Actions { get; set; }

		/// <summary>
		/// Gets global simulation factors.
		/// </summary>
		[XmlIgnore]
		public SimulationFactorsConfig SimulationFactors { get; set; }

		/// <summary>
		/// Gets consequences of wounds.
		/// </summary>
		[XmlIgnore]
		public IList<WoundConfig> WoundsConfig { get; internal set; }

		/// <summary>
		/// Gets effect on player's cars caused by lose streak.
		/// </summary>
		[XmlIgnore]
		public IList<PlayerRatingConfig> PlayerRatingsConfig { get; internal set; }

		/// <summary>
		/// Gets levels of soldier.
		/// </summary>
		[XmlIgnore]
		public IList<SoldierLevelConfig> SoldierLevelsConfig { get; internal set; }

		/// <summary>
		/// Gets soldier configurations for different soldier classes.
		/// </summary>
		[XmlIgnore]
		public IList<SoldierClassConfig> SoldierClassesConfig { get; internal set; }
	}
}
