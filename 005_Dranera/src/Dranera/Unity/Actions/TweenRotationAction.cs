/*
 * Rotates GameObject to LocalRotation over Time with NGUI's TweenRotation and the chosen easing,
 * then calls InvokeNextActions once it finishes, replacing any earlier finish callback.
 */
using UnityEngine;

namespace Dranera.Unity.Actions
{
    public class TweenRotationAction : TweenActionBase
    {
        public TweenRotationAction()
        {
        }

        public Quaternion LocalRotation { get; set; }

        public override void Execute()
        {
            var tweenRotation = TweenRotation.Begin(GameObject, Time, LocalRotation);
            tweenRotation.method = TweenerMethod;

            EventDelegate.Set(tweenRotation.onFinished, InvokeNextActions);
        }
    }
}
