using System.Collections.Generic;
using Dranera.PocketTroopers.Common.Configuration;

namespace Dranera.PocketTroopers.Common
{
	/// <summary>
	/// Contains configuration for initial soldier statistics.
	/// </summary>
	public class InitialSoldierStats
	{
		/// <summary>
		/// Creates an instance of InitialSoldierStats.
		/// </summary>
		public InitialSoldierStats()
			: this(new List<InitialSkillConfig>())
		{
		}

		/// <summary>
		/// Creates an instance of InitialSoldierStats.
		/// </summary>
		/// <param name="skills">Initial skills.</param>
		public InitialSoldierStats(IList<InitialSkillConfig> skills)
		{
			// The list is kept by reference, so changes by the caller show through InitialSkills.
			InitialSkills = skills;
		}

		/// <summary>
		/// Gets or sets initial soldier grade.
		/// </summary>
		public SoldierGrade Grade { get; set; }

		/// <summary>
		/// Gets or sets initial soldier experience.
		/// </summary>
		public int Experience { get; set; }

		/// <summary>
		/// Gets or sets initial trainings count made by soldier.
		/// </summary>
		public int TrainingsCount { get; set; }

		/// <summary>
		/// Gets initial soldier skills.
		/// </summary>
		public IList<InitialSkillConfig> InitialSkills { get; private set; }

		/// <summary>
		/// Gets or sets initial soldier skill accuracy.
		/// </summary>
		public int Accuracy { get; set; }

		/// <summary>
		/// Gets or sets initial soldier skill attack.
		/// </summary>
		public int Attack { get; set; }

		/// <summary>
		/// Gets or sets initial soldier skill health points.
		/// </summary>
		public int HealthPoints { get; set; }

		/// <summary>
		/// Gets or sets initial soldier skill defense.
		/// </summary>
		public int Defense { get; set; }
	}
}
