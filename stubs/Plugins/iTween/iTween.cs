// Stand-in for the iTween plugin: each call adds a tween component to the target that runs over "time" seconds of the engine's Time, then sends "oncomplete" to "oncompletetarget".
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// Only two of iTween's ease types exist in this stub, linear and easeOutExpo. Its defaults
    /// match iTween's: one second and easeOutExpo when "time" or "easetype" is absent.
    /// </summary>
    public enum EaseType
    {
        linear,
        easeOutExpo
    }

    private enum Kind
    {
        Move,
        Shake,
        Color,
        Value
    }

    private Kind kind;
    private string tweenName;
    private float time;
    private float elapsed;
    private EaseType easeType;
    private bool isLocal;
    private Vector3 fromVector;
    private Vector3 toVector;
    private Color[][] fromColors;
    private Material[][] materials;
    private Color toColor;
    private float fromValue;
    private float toValue;
    private string onUpdate;
    private GameObject onUpdateTarget;
    private string onComplete;
    private GameObject onCompleteTarget;
    private object onCompleteParams;

    /// <summary>
    /// Moves to "position" (local when "islocal" is true).
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, args, Kind.Move);
        tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
        tween.fromVector = tween.isLocal ? target.transform.localPosition : target.transform.position;
        tween.toVector = (Vector3)args["position"];
    }

    /// <summary>
    /// Shakes the position by up to "amount" on each axis, fading out, and ends where it started.
    /// </summary>
    public static void ShakePosition(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, args, Kind.Shake);
        tween.fromVector = target.transform.position;
        tween.toVector = (Vector3)args["amount"];
    }

    /// <summary>
    /// Fades the colour of every material of the target's renderers, children included, to "color".
    /// </summary>
    public static void ColorTo(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, args, Kind.Color);
        Renderer[] renderers = target.GetComponentsInChildren<Renderer>();
        tween.materials = new Material[renderers.Length][];
        tween.fromColors = new Color[renderers.Length][];
        for (int i = 0; i < renderers.Length; i++)
        {
            tween.materials[i] = renderers[i].materials;
            tween.fromColors[i] = new Color[tween.materials[i].Length];
            for (int j = 0; j < tween.materials[i].Length; j++)
            {
                tween.fromColors[i][j] = tween.materials[i][j].color;
            }
        }

        tween.toColor = (Color)args["color"];
    }

    /// <summary>
    /// Sends each step's value from "from" to "to" to "onupdate" on "onupdatetarget".
    /// </summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, args, Kind.Value);
        tween.fromValue = (float)args["from"];
        tween.toValue = (float)args["to"];
        tween.onUpdate = (string)args["onupdate"];
        tween.onUpdateTarget = args.ContainsKey("onupdatetarget") ? (GameObject)args["onupdatetarget"] : target;
    }

    /// <summary>
    /// Stops the target's tweens with that "name" where they are, without completing them.
    /// </summary>
    public static void StopByName(GameObject target, string name)
    {
        foreach (iTween tween in target.GetComponentsInChildren<iTween>(true))
        {
            if (tween.gameObject == target && tween.tweenName == name)
            {
                tween.enabled = false;
                Destroy(tween);
            }
        }
    }

    private static iTween Launch(GameObject target, Hashtable args, Kind kind)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.tweenName = (string)args["name"];
        tween.time = args.ContainsKey("time") ? (float)args["time"] : 1f;
        tween.easeType = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutExpo;
        tween.onComplete = (string)args["oncomplete"];
        tween.onCompleteTarget = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
        tween.onCompleteParams = args["oncompleteparams"];
        return tween;
    }

    private float Ease(float t)
    {
        if (easeType == EaseType.easeOutExpo)
        {
            return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
        }

        return t;
    }

    private void Update()
    {
        elapsed += Time.deltaTime;
        float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
        Apply(t);

        if (t >= 1f)
        {
            enabled = false;
            Destroy(this);
            if (onComplete != null)
            {
                onCompleteTarget.transform.SendMessage(onComplete, onCompleteParams);
            }
        }
    }

    private void Apply(float t)
    {
        float eased = Ease(t);
        Transform target = transform;
        switch (kind)
        {
            case Kind.Move:
                Vector3 position = Vector3.Lerp(fromVector, toVector, eased);
                if (isLocal)
                {
                    target.localPosition = position;
                }
                else
                {
                    target.position = position;
                }

                break;

            case Kind.Shake:
                float fade = 1f - t;
                target.position = t >= 1f
                    ? fromVector
                    : fromVector + new Vector3(
                        Random.Range(-1f, 1f) * toVector.x * fade,
                        Random.Range(-1f, 1f) * toVector.y * fade,
                        Random.Range(-1f, 1f) * toVector.z * fade);
                break;

            case Kind.Color:
                for (int i = 0; i < materials.Length; i++)
                {
                    for (int j = 0; j < materials[i].Length; j++)
                    {
                        materials[i][j].color = Color.Lerp(fromColors[i][j], toColor, eased);
                    }
                }

                break;

            case Kind.Value:
                onUpdateTarget.transform.SendMessage(onUpdate, Mathf.Lerp(fromValue, toValue, eased));
                break;
        }
    }
}
