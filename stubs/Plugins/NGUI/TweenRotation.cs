// Stand-in for the NGUI plugin: tweens the local rotation of its object.
using UnityEngine;

public class TweenRotation : UITweener
{
    private Quaternion from;

    private Quaternion to;

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation comp = Play<TweenRotation>(go, duration);
        comp.from = go.transform.localRotation;
        comp.to = rot;
        return comp;
    }

    protected override void OnUpdate(float factor)
    {
        transform.localRotation = Quaternion.Slerp(from, to, factor);
    }
}
