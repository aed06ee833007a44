using System.Collections.Generic;

namespace Dranera.Unity.Actions
{
    /// <summary>
    /// A step that may take several frames. Execute starts it; when it is done it calls
    /// InvokeNextActions, which executes the actions added after it, in the order they were added.
    /// </summary>
    public abstract class ExecutingAction
    {
        private readonly List<ExecutingAction> nextActions = new List<ExecutingAction>();

        protected IEnumerable<ExecutingAction> NextActions
        {
            get { return this.nextActions; }
        }

        public void AddNextRange(IEnumerable<ExecutingAction> actions)
        {
            this.nextActions.AddRange(actions);
        }

        public abstract void Execute();

        protected void InvokeNextActions()
        {
            foreach (var action in this.nextActions.ToArray())
            {
                action.Execute();
            }
        }
    }
}
