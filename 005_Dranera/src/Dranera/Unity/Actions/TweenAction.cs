/*
 * Runs a position tween and a rotation tween at the same time, then continues to this action's
 * next actions through a CounterAction created with a count of two.
 */
using UnityEngine;

namespace Dranera.Unity.Actions
{
    public class TweenAction : ExecutingAction
    {
        public TweenAction(TweenPositionAction tweenPositionAction, TweenRotationAction tweenRotationAction)
        {
            TweenPositionAction = tweenPositionAction;
            TweenRotationAction = tweenRotationAction;
        }

        public TweenPositionAction TweenPositionAction { get; private set; }

        public TweenRotationAction TweenRotationAction { get; private set; }

        public override void Execute()
        {
            // Both sub-tweens share this one counter as their next action, so its count of 2
            // matches the two tweens that feed it.
            var counterAction = new CounterAction(2);
            counterAction.AddNextRange(NextActions);

            TweenPositionAction.AddNextRange(new ExecutingAction[] { counterAction });
            TweenRotationAction.AddNextRange(new ExecutingAction[] { counterAction });
            
            TweenPositionAction.Execute();
            TweenRotationAction.Execute();
        }
    }
}
