namespace Dranera.Unity.Actions
{
    /// <summary>
    /// Runs the given actions one after another, each starting when the one before it is done,
    /// and goes on to its own next actions after the last one.
    /// </summary>
    public class LinearMultyAction : ExecutingAction
    {
        private readonly ExecutingAction[] actions;

        public LinearMultyAction(params ExecutingAction[] actions)
        {
            this.actions = actions;
            for (int i = 0; i < actions.Length - 1; i++)
            {
                actions[i].AddNextRange(new[] { actions[i + 1] });
            }

            actions[actions.Length - 1].AddNextRange(new ExecutingAction[] { new FunctionalityAction(this.InvokeNextActions) });
        }

        public override void Execute()
        {
            this.actions[0].Execute();
        }
    }
}
