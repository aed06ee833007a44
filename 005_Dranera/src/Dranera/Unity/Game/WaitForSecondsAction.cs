/*
 * Waits a set time and then hands control to the next actions in the chain, running the wait as a
 * coroutine on a behaviour it is given.
 */
using System.Collections;
using Dranera.Unity.Actions;
using UnityEngine;

namespace Dranera.Unity.Game
{
    /// <summary>
    /// Waits the given game time on a coroutine of the given behaviour.
    /// </summary>
    public class WaitForSecondsAction : ExecutingAction
    {
        private readonly MonoBehaviour coroutineRunner;

        private readonly float seconds;

        public WaitForSecondsAction(MonoBehaviour coroutineRunner, float seconds)
        {
            this.coroutineRunner = coroutineRunner;
            this.seconds = seconds;
        }

        public override void Execute()
        {
            // If the runner is disabled or destroyed, the coroutine stops and the next actions are
            // not invoked.
            this.coroutineRunner.StartCoroutine(this.Wait());
        }

        private IEnumerator Wait()
        {
            // WaitForSeconds counts scaled game time, so the wait stretches with a lower time
            // scale.
            yield return new WaitForSeconds(this.seconds);
            this.InvokeNextActions();
        }
    }
}
