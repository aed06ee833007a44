// Stand-in for the NGUI plugin: tweens the local scale of its object.
using UnityEngine;

public class TweenScale : UITweener
{
    private Vector3 from;

    private Vector3 to;

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = Play<TweenScale>(go, duration);
        comp.from = go.transform.localScale;
        comp.to = scale;
        return comp;
    }

    protected override void OnUpdate(float factor)
    {
        transform.localScale = Vector3.Lerp(from, to, factor);
    }
}
