using UnityEngine;

/// <summary>
/// Transform helpers for PivotInfo.
/// </summary>
public static class TransformExtension
{
    /// <summary>
    /// Moves and turns the transform to the pivot, in local space when isLocal is true.
    /// </summary>
    public static void SetPivot(this Transform transform, PivotInfo pivot, bool isLocal)
    {
        if (isLocal)
        {
            transform.localPosition = pivot.Position;
            transform.localRotation = pivot.Rotation;
        }
        else
        {
            transform.position = pivot.Position;
            transform.rotation = pivot.Rotation;
        }
    }
}
