/*
 * Fades GameObject to Alpha over Time with NGUI's TweenAlpha and the chosen easing, then invokes
 * the next actions when the tween finishes.
 */
using UnityEngine;

namespace Dranera.Unity.Actions
{
    public class TweenAlphaAction : TweenActionBase
    {
        public TweenAlphaAction()
        {
        }

        public float Alpha { get; set; }

        public override void Execute()
        {
            var tweenAlpha = TweenAlpha.Begin(GameObject, Time, Alpha);
            tweenAlpha.method = TweenerMethod;

            EventDelegate.Set(tweenAlpha.onFinished, InvokeNextActions);
        }
    }
}
