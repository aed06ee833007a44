using System.Linq;
using Dranera.PocketTroopers.Common.Configuration;

namespace Tutorial
{
    /// <summary>
    /// Holds when the player has at least the stars (gold) and cash given by StarsNotLessThan and
    /// CashNotLessThan. Any other parameter cannot be checked here, so a condition with one never
    /// holds.
    /// </summary>
    public class PlayerStateCondition : Condition
    {
        private int? starsNotLessThan;

        private int? cashNotLessThan;

        private bool hasUnsupportedParameters;

        public override bool Check()
        {
            if (hasUnsupportedParameters)
            {
                return false;
            }

            var money = GameContext.Game.Player.Money;
            return (!starsNotLessThan.HasValue || money.Real >= starsNotLessThan.Value)
                && (!cashNotLessThan.HasValue || money.Virtual >= cashNotLessThan.Value);
        }

        protected override void Initialize(TutorialActionCondition actionCondition)
        {
            TryGetParameter(actionCondition, TutorialParameterName.StarsNotLessThan, out starsNotLessThan);
            TryGetParameter(actionCondition, TutorialParameterName.CashNotLessThan, out cashNotLessThan);
            hasUnsupportedParameters = actionCondition.Parameters.Any(parameter =>
                parameter.Name != TutorialParameterName.StarsNotLessThan && parameter.Name != TutorialParameterName.CashNotLessThan);
        }
    }
}
