/*
 * Slides a target Transform between two marker Transforms over a set duration, either animated by
 * a coroutine or instantly. BringIn and Dismiss first pick the start and end points with
 * SetupAnimationParameters. They then either start SlidingCoroutine or, if a slide is already
 * running, redirect it by editing the shared progress value. The coroutine advances that 0–1
 * progress each frame, passes it through the easing function and lerps between the points.
 * ResetAnimationParameters clears the progress and the running flag when a slide ends, when the
 * component is disabled and in the immediate variants.
 */
using System;
using System.Collections;
using UnityEngine;

public sealed class SlideOnScreenObject : MonoBehaviour
{
    [SerializeField] private float animationDuration = 1f;
    [SerializeField] private Transform dismissedPosition;
    [SerializeField] private Transform broughtInPosition;
    [SerializeField] private Transform target;

    private bool isAnimating;
    private bool isBringinIn;

    private float animationLerpParameter;
    /// <summary>
    /// Progress gained per second, the reciprocal of the duration: a duration of 0.5 gives 2, so a
    /// slide finishes in half a second.
    /// </summary>
    private float animationSpeedFactor;

    private Vector3 from;
    private Vector3 to;

    private Func<float, float> easingFunction;

    public float AnimationDuration
    {
        get
        {
            return animationDuration;
        }

        set
        {
            animationDuration = value;
            // The coroutine reads the speed factor every frame, so changing the duration also
            // changes the speed of a slide already in progress.
            animationSpeedFactor = 1f / animationDuration;
        }
    }

    private void Awake()
    {
        animationSpeedFactor = 1f / animationDuration;
    }

    private void OnDisable()
    {
        // Unity stops coroutines only when the game object is deactivated, not when this component
        // alone is disabled, so they are stopped here too; clearing isAnimating lets the next call
        // start a new slide.
        StopAllCoroutines();
        ResetAnimationParameters();
    }

    public void SetEasingFunction(Func<float, float> easing)
    {
        easingFunction = easing;
    }

    public void BringIn()
    {
        // Unity cannot run coroutines on an inactive object, so the call is refused with an error
        // log instead.
        if (!gameObject.activeInHierarchy)
        {
            Debug.LogError("Cannot bring in non-active game object.");
            return;
        }

        // from and to are rewritten even mid-slide; the running coroutine reads them every frame,
        // so it heads to the new end point at once.
        SetupAnimationParameters(toBringIn: true);

        if (isAnimating)
        {
            if (!isBringinIn)
            {
                // Reversing a dismiss keeps the on-screen position for linear easing: progress 0.3
                // from the brought-in point becomes 0.7 from the dismissed point, which is the
                // same spot.
                animationLerpParameter = animationLerpParameter > 1f ? 0f : 1f - animationLerpParameter;
            }
        }
        else
        {
            // Identity easing is used when none is set; the easing is captured here, so a later
            // SetEasingFunction affects only the next slide.
            var easing = easingFunction ?? (x => x);

            StartCoroutine(SlidingCoroutine(easing));
        }

        isBringinIn = true;
    }

    public void Dismiss()
    {
        if (!gameObject.activeInHierarchy)
        {
            Debug.LogError("Cannot dismiss in non-active game object.");
            return;
        }

        SetupAnimationParameters(false);

        // Only a running bring-in is reversed; a running dismiss keeps its progress and is just
        // retargeted.
        if (isAnimating && isBringinIn)
        {
            animationLerpParameter = animationLerpParameter > 1f ? 0f : 1f - animationLerpParameter;
        }

        if (!isAnimating)
        {
            var easing = easingFunction ?? (x => x);

            StartCoroutine(SlidingCoroutine(easing));
        }

        isBringinIn = false;
    }

    [ContextMenu("Bring In Immediately")]
    public void BringInImmediately()
    {
        SetupAnimationParameters(toBringIn: true);
        isBringinIn = true;
        // to now holds the brought-in position, so the target jumps there; stopping coroutines
        // keeps a running slide from moving it again next frame.
        target.position = to;
        ResetAnimationParameters();
        StopAllCoroutines();
    }

    [ContextMenu("Dismiss Immediately")]
    public void DismissImmediately()
    {
        SetupAnimationParameters(toBringIn: false);
        isBringinIn = false;
        target.position = to;
        ResetAnimationParameters();
        StopAllCoroutines();
    }

    private IEnumerator SlidingCoroutine(Func<float, float> easing)
    {
        isAnimating = true;

        // Clamp01 makes progress reach exactly 1, so the last frame places the target at easing(1)
        // along the path before the loop ends.
        while (animationLerpParameter < 1f)
        {
            animationLerpParameter += Time.deltaTime * animationSpeedFactor;
            animationLerpParameter = Mathf.Clamp01(animationLerpParameter);

            target.position = Vector3.Lerp(from, to, easing(animationLerpParameter));

            yield return null;
        }

        // Clearing the state here lets the next BringIn or Dismiss start a fresh coroutine from
        // progress 0.
        ResetAnimationParameters();
    }

    private void SetupAnimationParameters(bool toBringIn)
    {
        from = toBringIn ? dismissedPosition.position : broughtInPosition.position;
        to = toBringIn ? broughtInPosition.position : dismissedPosition.position;
    }

    private void ResetAnimationParameters()
    {
        animationLerpParameter = 0f;
        isAnimating = false;
    }
}
