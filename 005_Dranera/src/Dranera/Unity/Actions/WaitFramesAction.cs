/*
 * Delays an action chain by frames. Execute starts a coroutine on the given behaviour, and the
 * next actions run once it has yielded framesCount times.
 */
using System.Collections;
using UnityEngine;

namespace Dranera.Unity.Actions
{
    /// <summary>
    /// Waits the given number of frames on a coroutine of the given behaviour.
    /// </summary>
    public class WaitFramesAction : ExecutingAction
    {
        private readonly MonoBehaviour coroutineRunner;

        private readonly int framesCount;

        public WaitFramesAction(MonoBehaviour coroutineRunner, int framesCount)
        {
            this.coroutineRunner = coroutineRunner;
            this.framesCount = framesCount;
        }

        public override void Execute()
        {
            this.coroutineRunner.StartCoroutine(this.Wait());
        }

        private IEnumerator Wait()
        {
            // With 2, the next actions run two frames later. With 0 or less they run at once,
            // inside Execute.
            for (int i = 0; i < this.framesCount; i++)
            {
                yield return null;
            }

            this.InvokeNextActions();
        }
    }
}
