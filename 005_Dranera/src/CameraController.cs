using UnityEngine;

/// <summary>
/// Moves a camera by the player's gestures while it is enabled.
/// </summary>
public abstract class CameraController : MonoBehaviour
{
    public abstract bool IsEnabled { get; set; }
}
