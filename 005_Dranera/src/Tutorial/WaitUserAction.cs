using System;
using UnityEngine;

namespace Tutorial
{
    /// <summary>
    /// Waits for the player to do something. Done is raised when it is done; ImpossibleToDo when
    /// it cannot be done now. The context behaviour runs the coroutines a wait needs.
    /// </summary>
    public abstract class WaitUserAction
    {
        protected WaitUserAction(MonoBehaviour contextBehaviour)
        {
            ContextBehaviour = contextBehaviour;
        }

        public event Action Done = delegate { };

        public event Action ImpossibleToDo = delegate { };

        protected MonoBehaviour ContextBehaviour { get; private set; }

        protected bool IsWaiting { get; private set; }

        public virtual void StartWait()
        {
            IsWaiting = true;
        }

        /// <summary>
        /// Called by a subclass when the player has done the action; a second call does nothing.
        /// </summary>
        protected void Complete()
        {
            if (!IsWaiting)
            {
                return;
            }

            IsWaiting = false;
            OnFinish();
            Done();
        }

        /// <summary>
        /// Ends a wait that cannot be done; OnFinish is not called.
        /// </summary>
        protected void Interrupt()
        {
            IsWaiting = false;
            ImpossibleToDo();
        }

        /// <summary>
        /// Cleans up after a completed wait.
        /// </summary>
        protected virtual void OnFinish()
        {
        }
    }
}
