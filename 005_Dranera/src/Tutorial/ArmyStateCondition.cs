/*
 * Initialize reads the four optional parameters once and notes whether any other parameter is
 * present. Check then reads the current player's army on every call and joins one test per given
 * parameter with AND, skipping unset ones. With no parameters at all, Check holds.
 */
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;

namespace Tutorial
{
    /// <summary>
    /// Holds when the player's army matches every parameter given: SoldiersNotLessThan,
    /// HasFighters, HasTrainingSoldiers, HasWounedSoldiers. Any other parameter cannot be checked
    /// here, so a condition with one never holds.
    /// </summary>
    public class ArmyStateCondition : Condition
    {
        private static readonly TutorialParameterName[] SupportedParameters =
        {
            TutorialParameterName.SoldiersNotLessThan,
            TutorialParameterName.HasFighters,
            TutorialParameterName.HasTrainingSoldiers,
            TutorialParameterName.HasWounedSoldiers
        };

        /// <summary>
        /// A null here means the parameter was not given, and its test is skipped; the same holds
        /// for the three flags below.
        /// </summary>
        private int? soldiersNotLessThan;

        private bool? hasFighters;

        private bool? hasTrainingSoldiers;

        private bool? hasWoundedSoldiers;

        private bool hasUnsupportedParameters;

        public override bool Check()
        {
            if (hasUnsupportedParameters)
            {
                return false;
            }

            Army army = GameContext.Game.Player.Army;
            // The soldiers are collected into a list once, so the count and the two Any scans
            // below work on the same snapshot.
            var soldiers = army.Soldiers.ToList();
            // For example, SoldiersNotLessThan 3 with two soldiers fails; HasFighters false holds
            // only when ReadyFighters is empty; HasTrainingSoldiers true needs at least one
            // soldier with Training status.
            return (!soldiersNotLessThan.HasValue || soldiers.Count >= soldiersNotLessThan.Value)
                && (!hasFighters.HasValue || army.ReadyFighters.Length > 0 == hasFighters.Value)
                && (!hasTrainingSoldiers.HasValue || soldiers.Any(soldier => soldier.Status == SoldierStatus.Training) == hasTrainingSoldiers.Value)
                && (!hasWoundedSoldiers.HasValue || soldiers.Any(soldier => soldier.Wound.Name != WoundName.None) == hasWoundedSoldiers.Value);
        }

        protected override void Initialize(TutorialActionCondition actionCondition)
        {
            TryGetParameter(actionCondition, TutorialParameterName.SoldiersNotLessThan, out soldiersNotLessThan);
            TryGetParameter(actionCondition, TutorialParameterName.HasFighters, out hasFighters);
            TryGetParameter(actionCondition, TutorialParameterName.HasTrainingSoldiers, out hasTrainingSoldiers);
            TryGetParameter(actionCondition, TutorialParameterName.HasWounedSoldiers, out hasWoundedSoldiers);
            // This is worked out once here, so Check returns false at once for a condition that
            // carries any parameter outside the list.
            hasUnsupportedParameters = actionCondition.Parameters.Any(parameter => !SupportedParameters.Contains(parameter.Name));
        }
    }
}
