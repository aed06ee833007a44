/*
 * Base for tutorial conditions built from configuration. CreateCondition maps each configured name
 * to a subclass, falls back to an always-false condition with a warning for unknown names, and
 * then lets the subclass read its parameters through Initialize. The TryGetParameter overloads
 * read typed parameters and append each one found to a debug string that ToString shows.
 */
using Dranera.PocketTroopers.Common.Configuration;

namespace Tutorial
{
	public abstract class Condition
	{
		private string debugString = string.Empty;

		/// <summary>
		/// Initialize is called only after the concrete type is chosen, so subclasses read their
		/// parameters inside the factory.
		/// </summary>
		public static Condition CreateCondition(TutorialActionCondition actionCondition)
		{
			TutorialConditionName name = actionCondition.Name;
			Condition condition;
			switch (name)
			{
			case TutorialConditionName.AndCondition:
				condition = new AndCondition();
				break;
			case TutorialConditionName.OrCondition:
				condition = new OrCondition();
				break;
			case TutorialConditionName.LocationCondition:
				condition = new LocationCondition();
				break;
			case TutorialConditionName.ArmyStateCondition:
				condition = new ArmyStateCondition();
				break;
			case TutorialConditionName.PlayerStateCondition:
				condition = new PlayerStateCondition();
				break;
			case TutorialConditionName.BattleStateCondition:
				condition = new BattleStateCondition();
				break;
			case TutorialConditionName.PrepareToMultiwaveBattleCondition:
				condition = new PrepareToMultiwaveBattleCondition();
				break;
			case TutorialConditionName.AlwaysFalseCondition:
				condition = new AlwaysFalseCondition();
				break;
			case TutorialConditionName.TutorialCondition:
				condition = new TutorialCondition();
				break;
			// Unknown names never throw; they produce a condition whose Check is expected to fail
			// and log the name that could not be mapped.
			default:
				condition = new AlwaysFalseCondition();
				Logger.LogWarning(string.Format("Tutorial condition {0} is not implemented yet in version {1}. Create {2} instead", name, BuildVersionProvider.GetBuildVersion(), condition.GetType().Name), "UNGROUPED", null);
				break;
			}
			condition.Initialize(actionCondition);
			return condition;
		}

		public abstract bool Check();

		protected abstract void Initialize(TutorialActionCondition actionCondition);

		public override string ToString()
		{
			return string.Format("{0} ({1})", GetType().Name, debugString);
		}

		/// <summary>
		/// Each overload sets the out value to null or false first, so a missing parameter leaves a
		/// defined value and returns false.
		/// </summary>
		protected bool TryGetParameter(TutorialActionCondition actionCondition, TutorialParameterName parameterName, out int? paramValue)
		{
			bool hasParameter = actionCondition.HasParameter(parameterName);
			paramValue = null;
			if (hasParameter)
			{
				paramValue = actionCondition.GetIntegerParameter(parameterName);
				// Entries build up as "name=value, ", so a condition with two parameters shows
				// both in ToString.
				debugString += string.Format("{0}={1}, ", parameterName, paramValue);
			}
			return hasParameter;
		}

		protected bool TryGetParameter(TutorialActionCondition actionCondition, TutorialParameterName parameterName, out bool? paramValue)
		{
			bool hasParameter = actionCondition.HasParameter(parameterName);
			paramValue = null;
			if (hasParameter)
			{
				paramValue = actionCondition.GetBooleanParameter(parameterName);
				debugString += string.Format("{0}={1}, ", parameterName, paramValue);
			}
			return hasParameter;
		}

		/// <summary>
		/// In this overload a missing parameter and a stored false both give false, so the return
		/// value is the only way to tell them apart.
		/// </summary>
		protected bool TryGetParameter(TutorialActionCondition actionCondition, TutorialParameterName parameterName, out bool paramValue)
		{
			bool hasParameter = actionCondition.HasParameter(parameterName);
			paramValue = false;
			if (hasParameter)
			{
				paramValue = actionCondition.GetBooleanParameter(parameterName);
				debugString += string.Format("{0}={1}, ", parameterName, paramValue);
			}
			return hasParameter;
		}

		protected bool TryGetParameter(TutorialActionCondition actionCondition, TutorialParameterName parameterName, out string paramValue)
		{
			bool hasParameter = actionCondition.HasParameter(parameterName);
			paramValue = null;
			if (hasParameter)
			{
				paramValue = actionCondition.GetStringParameter(parameterName);
				debugString += string.Format("{0}={1}, ", parameterName, paramValue);
			}
			return hasParameter;
		}
	}
}
