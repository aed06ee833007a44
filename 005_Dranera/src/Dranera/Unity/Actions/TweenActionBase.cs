/*
 * Holds the target object, duration and easing method that the alpha, position and rotation tween
 * actions pass to NGUI.
 */
using UnityEngine;

namespace Dranera.Unity.Actions
{
    public abstract class TweenActionBase : ExecutingAction
    {
        protected TweenActionBase()
        {
            
        }

        public GameObject GameObject { get; set; }

        public float Time { get; set; }

        public UITweener.Method TweenerMethod { get; set; }
    }
}
