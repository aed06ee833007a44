using UnityEngine;

/// <summary>
/// Turns the camera round the vertical axis through a pivot by horizontal drags, keeping it looking
/// at the pivot.
/// </summary>
public class CameraRotationController : CameraController
{
    [SerializeField]
    private Transform cameraTransform;

    [SerializeField]
    private Transform rotationPivot;

    /// <summary>
    /// Degrees per dragged pixel.
    /// </summary>
    [SerializeField]
    private float rotationSpeed = 0.2f;

    [SerializeField]
    private bool isEnabled;

    public override bool IsEnabled
    {
        get { return isEnabled; }
        set { isEnabled = value; }
    }

    protected void OnEnable()
    {
        FingerGestures.OnDragMove += FingerGestures_OnDragMove;
    }

    protected void OnDisable()
    {
        FingerGestures.OnDragMove -= FingerGestures_OnDragMove;
    }

    private void FingerGestures_OnDragMove(Vector2 fingerPos, Vector2 delta)
    {
        if (!isEnabled)
        {
            return;
        }

        Vector3 pivot = rotationPivot.position;
        Quaternion turn = Quaternion.Euler(0f, delta.x * rotationSpeed, 0f);
        cameraTransform.position = pivot + turn * (cameraTransform.position - pivot);
        cameraTransform.LookAt(rotationPivot);
    }
}
