/*
 * A tutorial step optionally shows a message and, if it has a WaitUserAction, waits for that
 * action to report Done or ImpossibleToDo. Without a WaitUserAction, it finishes immediately
 * inside Start. Both endings hide the message and detach the wait handlers through Stop. They then
 * raise Finished or ImpossibleToFinish respectively, which Part uses to advance or to end early.
 */
using System;

namespace Tutorial
{
    public class Step
    {
        public event Action Finished = delegate { };

        public event Action ImpossibleToFinish = delegate { };

        public Message Message { get; set; }

        public WaitUserAction WaitUserAction { get; set; }

        public virtual void Start()
        {
            if (Message != null)
            {
                Message.Show();
            }

            if (WaitUserAction != null)
            {
                // Handlers are attached before StartWait, so an action that reports at once is
                // still caught.
                AddWaitEventHanlers();
                WaitUserAction.StartWait();
            }
            else
            {
                // Finished fires synchronously here, so a listener that starts the next step runs
                // before this Start returns.
                Finish();
            }
        }

        /// <summary>
        /// Public so that Part.Complete can end a step early; the message is hidden and wait
        /// handlers removed before Finished is raised.
        /// </summary>
        public void Finish()
        {
            Stop();
            OnFinished();
        }

        private void Stop()
        {
            if (WaitUserAction != null)
            {
                RemoveWaitEventHanlers();
            }

            if (Message != null)
            {
                Message.Hide();
            }
        }

        private void AddWaitEventHanlers()
        {
            WaitUserAction.Done += WaitUserAction_Done;
            WaitUserAction.ImpossibleToDo += WaitUserAction_ImpossibleToDo;
        }

        private void RemoveWaitEventHanlers()
        {
            WaitUserAction.Done -= WaitUserAction_Done;
            WaitUserAction.ImpossibleToDo -= WaitUserAction_ImpossibleToDo;
        }

        private void WaitUserAction_Done()
        {
            Finish();
        }

        private void WaitUserAction_ImpossibleToDo()
        {
            // Cleanup matches Finish, but listeners get ImpossibleToFinish instead of Finished.
            Stop();
            OnImpossibleToFinish();
        }

        private void OnFinished()
        {
            Finished();
        }

        private void OnImpossibleToFinish()
        {
            ImpossibleToFinish();
        }
    }
}
