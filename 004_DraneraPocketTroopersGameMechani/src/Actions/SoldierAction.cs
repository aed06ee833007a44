/*
 * Base for soldier actions. It holds the acting soldier and the Phase, Weight and IsActive values
 * read from the config. It defines Execute as an availability check followed by log creation, and
 * subclasses extend it by calling base.Execute first.
 */
using System;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;


namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public abstract class SoldierAction
	{
		readonly ActionName actionName;
		readonly Soldier soldier;

		public abstract AvailabilityResult IsAvailable();

		protected Soldier Soldier
		{
			get { return soldier; }
		}

		protected IRandomService RandomService
		{
			get
			{
				// The soldier's arena is the random source, so any roll throws until the soldier
				// is placed on an arena.
				if (soldier.Arena == null)
				{
					throw new InvalidOperationException("Soldier is not on arena.");
				}

				return soldier.Arena;
			}
		}

		public int Weight { get; private set; }
		public ActionPhase Phase { get; private set; }
		public bool IsActive { get; private set; }

		protected SoldierAction(Soldier soldier, ActionConfig config)
		{
			this.soldier = soldier;
			Phase = config.Phase;
			Weight = config.Weight;
			IsActive = config.IsActive;
			this.actionName = config.Name;
		}

		public virtual ActionLog Execute()
		{
			AvailabilityResult result = IsAvailable();
			// An unavailable action throws with the message from IsAvailable instead of returning
			// a log.
			if (result.IsAvailable == false)
				throw new InvalidOperationException(result.ErrorMessage);

			return CreateActionLog();
		}

		protected virtual ActionLog CreateActionLog()
		{
			var log = new ActionLog(Soldier.Id, actionName);
			return log;
		}
	}
}
