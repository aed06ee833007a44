// Stand-in for the NGUI plugin: tweens its object's world position and rotation from one transform's pose to another's.
using UnityEngine;

public class TweenTransform : UITweener
{
    private Vector3 fromPosition;

    private Quaternion fromRotation;

    private Transform to;

    /// <summary>
    /// The start pose is read from 'from' once, here, so 'from' may be the moving object itself;
    /// the end pose is read from 'to' each frame.
    /// </summary>
    public static TweenTransform Begin(GameObject go, float duration, Transform from, Transform to)
    {
        TweenTransform comp = Play<TweenTransform>(go, duration);
        comp.fromPosition = from.position;
        comp.fromRotation = from.rotation;
        comp.to = to;
        return comp;
    }

    protected override void OnUpdate(float factor)
    {
        transform.position = Vector3.Lerp(fromPosition, to.position, factor);
        transform.rotation = Quaternion.Slerp(fromRotation, to.rotation, factor);
    }
}
