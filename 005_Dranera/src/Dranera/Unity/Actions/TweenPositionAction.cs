/*
 * Moves GameObject to LocalPosition over Time with NGUI's TweenPosition and the chosen easing,
 * then calls InvokeNextActions once it finishes, replacing any earlier finish callback.
 */
using UnityEngine;

namespace Dranera.Unity.Actions
{
    public class TweenPositionAction : TweenActionBase
    {
        public TweenPositionAction()
        {
        }

        public Vector3 LocalPosition { get; set; }

        public override void Execute()
        {
            var tweenPosition = TweenPosition.Begin(GameObject, Time, LocalPosition);
            tweenPosition.method = TweenerMethod;

            EventDelegate.Set(tweenPosition.onFinished, InvokeNextActions);
        }
    }
}
