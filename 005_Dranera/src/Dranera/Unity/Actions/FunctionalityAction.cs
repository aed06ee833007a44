using System;

namespace Dranera.Unity.Actions
{
    /// <summary>
    /// Calls a function and goes straight on to its next actions.
    /// </summary>
    public class FunctionalityAction : ExecutingAction
    {
        private readonly Action function;

        public FunctionalityAction(Action function)
        {
            this.function = function;
        }

        public override void Execute()
        {
            this.function();
            this.InvokeNextActions();
        }
    }
}
