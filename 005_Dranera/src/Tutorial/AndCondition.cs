using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common.Configuration;

namespace Tutorial
{
    /// <summary>
    /// Holds when every inner condition holds. With no inner conditions it never holds, so an
    /// unset condition in the configuration does not fire.
    /// </summary>
    public class AndCondition : Condition
    {
        private List<Condition> conditions;

        public override bool Check()
        {
            return conditions.Count > 0 && conditions.All(condition => condition.Check());
        }

        protected override void Initialize(TutorialActionCondition actionCondition)
        {
            conditions = actionCondition.InnerConditions.Select(CreateCondition).ToList();
        }
    }
}
