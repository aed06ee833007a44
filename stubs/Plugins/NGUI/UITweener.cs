// Stand-in for the NGUI plugin: the base of the tweens; runs from 0 to 1 over duration with the engine's Time, then raises onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear
    }

    public Method method = Method.Linear;

    public float duration = 1f;

    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float factor;

    public void SetOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Set(onFinished, del);
    }

    /// <summary>
    /// Gets the tween of type T on the object (adding one if needed) and starts it over from 0.
    /// A zero duration finishes on the next frame.
    /// </summary>
    protected static T Play<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }

        comp.duration = duration;
        comp.factor = 0f;
        comp.enabled = true;
        return comp;
    }

    /// <summary>
    /// Applies the tweened value at the given point, 0 being the start and 1 the end.
    /// </summary>
    protected abstract void OnUpdate(float factor);

    protected void Update()
    {
        factor = duration > 0f ? Mathf.Clamp01(factor + Time.deltaTime / duration) : 1f;
        OnUpdate(factor);

        if (factor >= 1f)
        {
            // Disabled first, so a finished handler may start the tween again.
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }
}
