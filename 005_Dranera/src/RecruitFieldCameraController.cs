using UnityEngine;

/// <summary>
/// Moves the recruitment field camera along the line from the start pivot to the end pivot by
/// horizontal drags while enabled; the camera's rotation follows its place on the line. The pivots
/// start at the scene's pivot transforms and can be set anew.
/// </summary>
public class RecruitFieldCameraController : CameraController
{
    [SerializeField]
    private Transform cameraTransform;

    [SerializeField]
    private Transform startPivot;

    [SerializeField]
    private Transform endPivot;

    /// <summary>
    /// Share of the line per dragged pixel.
    /// </summary>
    [SerializeField]
    private float movementFactor = 0.002f;

    [SerializeField]
    private bool isEnabled;

    private PivotInfo startMovementPivot;
    private PivotInfo endMovementPivot;

    public override bool IsEnabled
    {
        get { return isEnabled; }
        set { isEnabled = value; }
    }

    public PivotInfo StartMovementPivot
    {
        get
        {
            if (startMovementPivot == null)
            {
                ResetStartPivot();
            }

            return startMovementPivot;
        }
    }

    public PivotInfo EndMovementPivot
    {
        get
        {
            if (endMovementPivot == null)
            {
                ResetEndPivot();
            }

            return endMovementPivot;
        }
    }

    protected void OnEnable()
    {
        FingerGestures.OnDragMove += FingerGestures_OnDragMove;
    }

    protected void OnDisable()
    {
        FingerGestures.OnDragMove -= FingerGestures_OnDragMove;
    }

    public void SetupStartPivot(Vector3 position, Quaternion rotation)
    {
        startMovementPivot = new PivotInfo(position, rotation);
    }

    public void SetupEndPivot(Vector3 position, Quaternion rotation)
    {
        endMovementPivot = new PivotInfo(position, rotation);
    }

    public void ResetStartPivot()
    {
        startMovementPivot = new PivotInfo(startPivot, false);
    }

    public void ResetEndPivot()
    {
        endMovementPivot = new PivotInfo(endPivot, false);
    }

    /// <summary>
    /// The point of the movement line nearest to the position; with clamping it stays between the
    /// pivots.
    /// </summary>
    public Vector3 GetClosestPositionOnTheMovementLine(Vector3 position, bool applyClamping)
    {
        Vector3 line = EndMovementPivot.Position - StartMovementPivot.Position;
        return StartMovementPivot.Position + line * GetLineFactor(position, applyClamping);
    }

    /// <summary>
    /// Tweens the camera to the target's pose; dragging stops until the controller is enabled again.
    /// </summary>
    public void MoveCameraTo(Transform target, float duration)
    {
        isEnabled = false;
        TweenTransform.Begin(cameraTransform.gameObject, duration, cameraTransform, target);
    }

    public void StopMovement()
    {
        TweenTransform tween = cameraTransform.GetComponent<TweenTransform>();
        if (tween != null)
        {
            tween.enabled = false;
        }
    }

    private float GetLineFactor(Vector3 position, bool applyClamping)
    {
        Vector3 line = EndMovementPivot.Position - StartMovementPivot.Position;
        float lengthSquared = line.sqrMagnitude;
        if (lengthSquared <= 0f)
        {
            return 0f;
        }

        Vector3 offset = position - StartMovementPivot.Position;
        float factor = (offset.x * line.x + offset.y * line.y + offset.z * line.z) / lengthSquared;
        return applyClamping ? Mathf.Clamp01(factor) : factor;
    }

    private void FingerGestures_OnDragMove(Vector2 fingerPos, Vector2 delta)
    {
        if (!isEnabled)
        {
            return;
        }

        float factor = Mathf.Clamp01(GetLineFactor(cameraTransform.position, true) - delta.x * movementFactor);
        cameraTransform.position = Vector3.Lerp(StartMovementPivot.Position, EndMovementPivot.Position, factor);
        cameraTransform.rotation = Quaternion.Slerp(StartMovementPivot.Rotation, EndMovementPivot.Rotation, factor);
    }
}
