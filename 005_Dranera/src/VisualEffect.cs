using UnityEngine;

/// <summary>
/// Base class for visual effects that can be played.
/// </summary>
public abstract class VisualEffect : MonoBehaviour
{
    public abstract void Play();
}
