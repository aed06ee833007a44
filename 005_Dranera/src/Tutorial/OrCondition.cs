/*
 * Turns each configured inner condition into a Condition once, at initialization, and then checks
 * them whenever asked.
 */
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common.Configuration;

namespace Tutorial
{
    /// <summary>
    /// Holds when at least one inner condition holds.
    /// </summary>
    public class OrCondition : Condition
    {
        private List<Condition> conditions;

        public override bool Check()
        {
            // Any stops at the first inner condition that holds; an empty list never holds.
            return conditions.Any(condition => condition.Check());
        }

        protected override void Initialize(TutorialActionCondition actionCondition)
        {
            conditions = actionCondition.InnerConditions.Select(CreateCondition).ToList();
        }
    }
}
