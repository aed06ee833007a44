/*
 * Check returns false whatever the configuration says, and Initialize reads nothing, so any
 * parameters are ignored.
 */
using Dranera.PocketTroopers.Common.Configuration;

namespace Tutorial
{
    /// <summary>
    /// Never holds.
    /// </summary>
    public class AlwaysFalseCondition : Condition
    {
        public override bool Check()
        {
            return false;
        }

        protected override void Initialize(TutorialActionCondition actionCondition)
        {
        }
    }
}
