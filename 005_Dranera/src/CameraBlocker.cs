using UnityEngine;

/// <summary>
/// Keeps the camera inside the box between two corners, after any other movement of the frame.
/// </summary>
public class CameraBlocker : MonoBehaviour
{
    [SerializeField]
    private Transform cameraTransform;

    private Vector3 min = new Vector3(float.MinValue, float.MinValue, float.MinValue);
    private Vector3 max = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);

    /// <summary>
    /// The corners may be given in any order.
    /// </summary>
    public void SetBorders(Vector3 corner1, Vector3 corner2)
    {
        min = new Vector3(Mathf.Min(corner1.x, corner2.x), Mathf.Min(corner1.y, corner2.y), Mathf.Min(corner1.z, corner2.z));
        max = new Vector3(Mathf.Max(corner1.x, corner2.x), Mathf.Max(corner1.y, corner2.y), Mathf.Max(corner1.z, corner2.z));
    }

    protected void LateUpdate()
    {
        Vector3 position = cameraTransform.position;
        cameraTransform.position = new Vector3(
            Mathf.Clamp(position.x, min.x, max.x),
            Mathf.Clamp(position.y, min.y, max.y),
            Mathf.Clamp(position.z, min.z, max.z));
    }
}
