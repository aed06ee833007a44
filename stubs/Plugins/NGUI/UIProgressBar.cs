// Stand-in for the NGUI plugin: a bar holding a value from 0 to 1 and raising onChange when it changes.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
    public delegate void OnDragFinished();

    /// <summary>
    /// The bar whose onChange is running, null otherwise.
    /// </summary>
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    public OnDragFinished onDragFinished;

    private float mValue;

    public float value
    {
        get
        {
            return mValue;
        }

        set
        {
            float clamped = Mathf.Clamp01(value);
            if (clamped == mValue)
            {
                return;
            }

            mValue = clamped;
            UIProgressBar previous = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = previous;
        }
    }
}
