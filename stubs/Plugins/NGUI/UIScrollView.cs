// Stand-in for the NGUI plugin: a scroll view moved by press, drag and scroll events; raises onDragFinished when a drag or scroll ends.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    public float momentumAmount = 35f;

    public Vector3 currentMomentum = Vector3.zero;

    public UIProgressBar horizontalScrollBar;

    public UIProgressBar verticalScrollBar;

    public OnDragNotification onDragFinished;

    private bool pressed;

    private bool dragged;

    public UIPanel panel { get; private set; }

    private void Awake()
    {
        panel = GetComponent<UIPanel>();
    }

    public void Press(bool pressed)
    {
        if (pressed)
        {
            this.pressed = true;
            dragged = false;
            currentMomentum = Vector3.zero;
        }
        else if (this.pressed)
        {
            this.pressed = false;
            if (dragged)
            {
                RaiseDragFinished();
            }
        }
    }

    public void Drag()
    {
        if (pressed)
        {
            dragged = true;
        }
    }

    /// <summary>
    /// Moves the view vertically by the scroll amount.
    /// </summary>
    public void Scroll(float delta)
    {
        transform.localPosition += new Vector3(0f, delta, 0f);
        RaiseDragFinished();
    }

    private void RaiseDragFinished()
    {
        if (onDragFinished != null)
        {
            onDragFinished();
        }
    }
}
