// Stand-in for the NGUI plugin: springs a panel's local position to a target over frames, then raises onFinished.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public OnFinished onFinished;

    private Vector3 target;

    private float strength;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null)
        {
            sp = go.AddComponent<SpringPanel>();
        }

        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }

    private void Update()
    {
        // Each frame closes strength × deltaTime of the remaining distance.
        Transform t = transform;
        t.localPosition = Vector3.Lerp(t.localPosition, target, Mathf.Clamp01(strength * Time.deltaTime));
        if ((t.localPosition - target).sqrMagnitude < 0.0001f)
        {
            t.localPosition = target;
            enabled = false;
            if (onFinished != null)
            {
                onFinished();
            }
        }
    }
}
