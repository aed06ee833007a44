namespace Dranera.Unity.Actions
{
    /// <summary>
    /// Joins several actions: it goes on to its next actions when it has been executed the given
    /// number of times.
    /// </summary>
    public class CounterAction : ExecutingAction
    {
        private int remainingCount;

        public CounterAction(int count)
        {
            this.remainingCount = count;
        }

        public override void Execute()
        {
            this.remainingCount--;
            if (this.remainingCount == 0)
            {
                this.InvokeNextActions();
            }
        }
    }
}
