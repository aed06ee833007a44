using UnityEngine;

/// <summary>
/// A position with a rotation, in world space or in the local space of a parent.
/// </summary>
public class PivotInfo
{
    public PivotInfo(Vector3 position, Quaternion rotation)
    {
        Position = position;
        Rotation = rotation;
    }

    /// <summary>
    /// Takes the transform's local or world position and rotation.
    /// </summary>
    public PivotInfo(Transform transform, bool isLocal)
        : this(
            isLocal ? transform.localPosition : transform.position,
            isLocal ? transform.localRotation : transform.rotation)
    {
    }

    public Vector3 Position { get; private set; }

    public Quaternion Rotation { get; private set; }
}
