/*
 * Pairs an action name with a level and formats both for display; Equals and GetHashCode are not
 * overridden, so two keys compare by reference.
 */
using System;
using Dranera.PocketTroopers.Common.Simulation;

namespace Dranera.PocketTroopers.GameMechanics.Configuration
{
	public class ActionConfigKey
	{
		public ActionName ActionName { get; private set; }

		public int Level { get; private set; }

		public ActionConfigKey(ActionName actionName, int level)
		{
			ActionName = actionName;
			Level = level;
		}

		public override string ToString()
		{
			return string.Format("Action: {0}; Level: {1}", ActionName, Level);
		}
	}
}
