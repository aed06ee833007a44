using System;
using System.Linq;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Common
{
	/// <summary>
	/// A base implementation of army configurations.
	/// </summary>
	public class ArmyConfigurationBase : IArmyConfigurationBase
	{
		/// <summary>
		/// The configuration is read on every property access, so changes to ClientConfig show up
		/// without rebuilding this object.
		/// </summary>
		private readonly ClientConfig config;

		/// <summary>
		/// Creates an instance of ArmyConfigurationBase.
		/// </summary>
		/// <param name="config">The client configuration.</param>
		public ArmyConfigurationBase(ClientConfig config)
		{
			AssertUtils.NotNull(config, "config");

			this.config = config;
		}

		/// <summary>
		/// Gets a limit of soldiers in a squad during a battle.
		/// </summary>
		public int FightingSquadLimit
		{
			get { return this.config.ArmyConfig.FightingSquadLimit; }
		}

		/// <summary>
		/// Gets a value of extra slots for storing soldiers available for buying.
		/// </summary>
		public int ArsenalExtraSlotsCount
		{
			get { return this.config.ArmyConfig.ArsenalExtraSlotsCount; }
		}

		/// <summary>
		/// Gets a price of storage size extention for soldiers.
		/// </summary>
		public Money ArsenalExtraSlotsPrice
		{
			get { return this.config.ArmyConfig.ArsenalExtraSlotsPrice; }
		}

		/// <summary>
		/// Gets a value representing a number of free trainings resets for one training.
		/// </summary>
		public int FreeTrainingResetsCount
		{
			get { return this.config.ArmyConfig.FreeTrainingResetsCount; }
		}

		/// <summary>
		/// Gets a time needed to grade up the soldier to a next grade.
		/// </summary>
		/// <param name="currentSoldierGrade">A current grade of soldier.</param>
		public TimeSpan GetSoldierGradeUpTime(SoldierGrade currentSoldierGrade)
		{
			// First throws InvalidOperationException when no grade entry matches, so every grade
			// that can be graded up needs a config entry.
			var soldierGrade = this.config.SoldierGradesConfig.First(item => item.Grade == currentSoldierGrade);
			return soldierGrade.GradeUpTime;
		}

		/// <summary>
		/// Prices the remaining evolution time in gold only; the second Money argument is always
		/// zero.
		/// </summary>
		public Money GetEvolutionCompletePrice(TimeSpan remainingTime)
		{
			return new Money(this.config.BasicPricesConfig.GetTimePriceInGold(remainingTime), 0);
		}
	}
}
