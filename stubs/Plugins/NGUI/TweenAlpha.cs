// Stand-in for the NGUI plugin: tweens the alpha of the widget or panel on its object.
using UnityEngine;

/// <summary>
/// Lerps the object's UIWidget alpha, else its UIPanel alpha, from its value at Begin to the given
/// target.
/// </summary>
public class TweenAlpha : UITweener
{
    private float from;

    private float to;

    private float Value
    {
        get
        {
            UIWidget widget = GetComponent<UIWidget>();
            if (widget != null)
            {
                return widget.alpha;
            }

            UIPanel panel = GetComponent<UIPanel>();
            return panel != null ? panel.alpha : to;
        }

        set
        {
            UIWidget widget = GetComponent<UIWidget>();
            if (widget != null)
            {
                widget.alpha = value;
                return;
            }

            UIPanel panel = GetComponent<UIPanel>();
            if (panel != null)
            {
                panel.alpha = value;
            }
        }
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Play<TweenAlpha>(go, duration);
        comp.from = comp.Value;
        comp.to = alpha;
        return comp;
    }

    protected override void OnUpdate(float factor)
    {
        Value = Mathf.Lerp(from, to, factor);
    }
}
