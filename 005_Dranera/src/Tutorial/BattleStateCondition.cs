using System.Linq;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Common.Simulation;

namespace Tutorial
{
    /// <summary>
    /// Holds while the player is in a battle whose squads match every parameter given: BattleCamp
    /// picks the squad the soldier parameters look at (the attacker by default);
    /// SoldierHealthLessThan (percent of a soldier's health), HasAliveSoldiers and
    /// OpponentSoldiersMoreThan. Any other parameter cannot be checked here, so a condition with
    /// one never holds.
    /// </summary>
    public class BattleStateCondition : Condition
    {
        private static readonly TutorialParameterName[] SupportedParameters =
        {
            TutorialParameterName.BattleCamp,
            TutorialParameterName.SoldierHealthLessThan,
            TutorialParameterName.HasAliveSoldiers,
            TutorialParameterName.OpponentSoldiersMoreThan
        };

        private int? battleCamp;

        private int? soldierHealthLessThan;

        private bool? hasAliveSoldiers;

        private int? opponentSoldiersMoreThan;

        private bool hasUnsupportedParameters;

        public override bool Check()
        {
            var location = GameContext.Game.CurrentLocation as global::BattleLocation;
            if (location == null || hasUnsupportedParameters)
            {
                return false;
            }

            Camp camp = (Camp)battleCamp.GetValueOrDefault((int)Camp.Attacker);
            Camp opponentCamp = camp == Camp.Attacker ? Camp.Defender : Camp.Attacker;
            var soldiers = location.Battle.GetSquad(camp).AliveSoldiers;
            var opponents = location.Battle.GetSquad(opponentCamp).AliveSoldiers;

            return (!soldierHealthLessThan.HasValue || soldiers.Any(soldier => soldier.Health * 100 < soldierHealthLessThan.Value * soldier.MaxHealth))
                && (!hasAliveSoldiers.HasValue || soldiers.Count > 0 == hasAliveSoldiers.Value)
                && (!opponentSoldiersMoreThan.HasValue || opponents.Count > opponentSoldiersMoreThan.Value);
        }

        protected override void Initialize(TutorialActionCondition actionCondition)
        {
            TryGetParameter(actionCondition, TutorialParameterName.BattleCamp, out battleCamp);
            TryGetParameter(actionCondition, TutorialParameterName.SoldierHealthLessThan, out soldierHealthLessThan);
            TryGetParameter(actionCondition, TutorialParameterName.HasAliveSoldiers, out hasAliveSoldiers);
            TryGetParameter(actionCondition, TutorialParameterName.OpponentSoldiersMoreThan, out opponentSoldiersMoreThan);
            hasUnsupportedParameters = actionCondition.Parameters.Any(parameter => !SupportedParameters.Contains(parameter.Name));
        }
    }
}
