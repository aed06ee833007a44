/*
 * Pans a camera across a fixed-depth plane from finger drags, easing it toward a clamped target
 * position each frame. FingerGestures callbacks turn drag deltas into changes of the target. The
 * TargetPosition setter clamps every assignment to the bounds and to the plane's z. Update lerps
 * the camera toward the target while it is farther than EPSILON. Bounds come from up to two edge
 * transforms and are computed in Awake, and a set look-at point is faced after each step.
 */
using UnityEngine;

public class CameraSlideController : CameraController
{
    private const float PATTERN_SCREEN_HEIGHT = 768f;
    private const float EPSILON = 0.01f;

    [SerializeField]
    private Camera cam;

    [SerializeField]
    private Transform movementPlanePivot;

    [SerializeField]
    private Transform boundingEdge1;

    [SerializeField]
    private Transform boundingEdge2;

    [SerializeField]
    private Transform lookAtPoint;

    private Transform cameraTransform;

    private bool isDragging;

    private Vector3 targetPosition;
    private float zPosition;

    [SerializeField]
    private bool isEnabled = true;

    [SerializeField]
    private bool isInverted = true;

    [SerializeField]
    protected float movementFactor = 25f;

    [SerializeField]
    [Range(0.01f, 1f)]
    private float smoothnessFactor = 0.06f;

    [SerializeField]
    private float minSlideSpeed = 5f;

    /// <summary>
    /// Scales pixel drag deltas to the 768-pixel reference height. On a 1536-pixel-high screen it
    /// is 0.5, so a 20-pixel drag counts as 10.
    /// </summary>
    private float screenHeightFactor = 1f;

    /// <summary>
    /// Unbounded until InitializeMovementEdges narrows them.
    /// </summary>
    private float maxX = float.MaxValue;
    private float minX = float.MinValue;
    private float minY = float.MinValue;
    private float maxY = float.MaxValue;

    public override bool IsEnabled
    {
        get { return isEnabled; }

        // Enabling resets the target to the camera's current position, so the camera does not
        // slide toward a stale target. Disabling only ends the current drag.
        set
        {
            isEnabled = value;
            if (isEnabled)
            {
                InitializeDragging();
            }
            else
            {
                ResetDragging();
            }
        }
    }

    public bool IsInverted
    {
        get { return isInverted; }
        set { isInverted = value; }
    }

    public float MovementFactor
    {
        get { return movementFactor; }
        set { movementFactor = value; }
    }

    public float SmoothnessFactor
    {
        get { return smoothnessFactor; }
        set { smoothnessFactor = value; }
    }

    private Vector3 TargetPosition
    {
        get { return targetPosition; }
        // Clamping replaces z with zPosition, so the target always lies on the movement plane.
        set { targetPosition = ClampInMovementBounds(value); }
    }

    private void Reset()
    {
        cam = null;
        movementPlanePivot = null;
        boundingEdge1 = boundingEdge2 = null;
    }

    private void Awake()
    {
        cameraTransform = cam.transform;
        InitializeMovementEdges();
        InitializeDragging();

        screenHeightFactor = PATTERN_SCREEN_HEIGHT / Screen.height;
    }

    private void Update()
    {
        if (!IsEnabled)
        {
            return;
        }

        var currentPosition = cameraTransform.position;
        if (Mathf.Abs((currentPosition - targetPosition).magnitude) > EPSILON)
        {
            Slide();
        }
    }

    private void OnEnable()
    {
        FingerGestures.OnDragBegin += FingerGestures_OnDragBegin;
        FingerGestures.OnDragMove += FingerGestures_OnDragMove;
        FingerGestures.OnDragEnd += FingerGestures_OnDragEnd;
        FingerGestures.OnFingerDown += FingerGestures_OnFingerDown;
    }

    private void OnDisable()
    {
        FingerGestures.OnDragBegin -= FingerGestures_OnDragBegin;
        FingerGestures.OnDragMove -= FingerGestures_OnDragMove;
        FingerGestures.OnDragEnd -= FingerGestures_OnDragEnd;
        FingerGestures.OnFingerDown -= FingerGestures_OnFingerDown;
    }

    /// <summary>
    /// Recomputes the edges so moved edge transforms show at once, then draws the bounds rectangle.
    /// It returns early only when neither the camera nor the plane pivot is assigned.
    /// </summary>
    private void OnDrawGizmos()
    {
        if (cam)
        {
            cameraTransform = cam.transform;
        }
        else if (movementPlanePivot == null)
        {
            return;
        }

        InitializeMovementEdges();

        Gizmos.color = Color.cyan;
        Gizmos.DrawLine(new Vector3(minX, minY, zPosition), new Vector3(maxX, minY, zPosition));
        Gizmos.DrawLine(new Vector3(maxX, minY, zPosition), new Vector3(maxX, maxY, zPosition));
        Gizmos.DrawLine(new Vector3(maxX, maxY, zPosition), new Vector3(minX, maxY, zPosition));
        Gizmos.DrawLine(new Vector3(minX, maxY, zPosition), new Vector3(minX, minY, zPosition));
    }

    public void MoveTo(Vector3 targetPosition)
    {
        if (isEnabled)
        {
            TargetPosition = targetPosition;
        }
    }

    /// <summary>
    /// Clamps the wanted position to the bounds. With a look-at point, it also replaces the wanted
    /// rotation with one facing that point from the clamped position, giving a pose the camera can
    /// reach.
    /// </summary>
    public PivotInfo GetClosestAvailablePivot(PivotInfo desiredPivot)
    {
        var desiredPosition = desiredPivot.Position;
        var position = ClampInMovementBounds(desiredPosition);

        var rotation = lookAtPoint
            ? Quaternion.LookRotation(lookAtPoint.position - position, Vector3.up)
            : desiredPivot.Rotation;

        return new PivotInfo(position, rotation);
    }

    private void InitializeDragging()
    {
        TargetPosition = cameraTransform.position;
    }

    /// <summary>
    /// With two edges the bounds are the rectangle they span: edges at (0,0) and (10,5) give x from
    /// 0 to 10 and y from 0 to 5. With one edge, each axis is bounded only on the side where the
    /// edge lies relative to the plane pivot or camera. With none, the existing limits stay.
    /// </summary>
    private void InitializeMovementEdges()
    {
        var cameraCurrentPos = movementPlanePivot != null ? movementPlanePivot.position : cameraTransform.position;
        zPosition = cameraCurrentPos.z;

        var edges = new System.Collections.Generic.List<Vector3>(2);
        if (boundingEdge1)
        {
            edges.Add(boundingEdge1.position);
        }
        if (boundingEdge2)
        {
            edges.Add(boundingEdge2.position);
        }
        if (edges.Count == 2)
        {
            var edgeX1 = edges[0].x;
            var edgeX2 = edges[1].x;
            var edgeY1 = edges[0].y;
            var edgeY2 = edges[1].y;

            minX = Mathf.Min(edgeX1, edgeX2);
            maxX = Mathf.Max(edgeX1, edgeX2);

            minY = Mathf.Min(edgeY1, edgeY2);
            maxY = Mathf.Max(edgeY1, edgeY2);
        }
        else if (edges.Count == 1)
        {
            var edge = edges[0];
            if (edge.x > cameraCurrentPos.x)
            {
                maxX = edge.x;
                minX = float.MinValue;
            }
            else
            {
                minX = edge.x;
                maxX = float.MaxValue;
            }

            if (edge.y > cameraCurrentPos.y)
            {
                maxY = edge.y;
                minY = float.MinValue;
            }
            else
            {
                minY = edge.y;
                maxY = float.MaxValue;
            }
        }
    }

    private void ResetDragging()
    {
        isDragging = false;
    }

    private void Slide()
    {
        var currentPos = cameraTransform.position;
        // Moves a fixed fraction of the remaining distance each frame. With smoothnessFactor 0.06
        // and 10 units left, the camera moves 0.6, so it eases out until it is within EPSILON.
        var lerped = Vector3.Lerp(currentPos, targetPosition, smoothnessFactor);
        cameraTransform.position = lerped;
        if (lookAtPoint)
        {
            cameraTransform.LookAt(lookAtPoint);
        }
    }

    private void CalculateTargetPosition(Vector2 dragDelta)
    {
        if (!isDragging)
        {
            InitializeDragging();
            return;
        }

        int signFactor = isInverted ? -1 : 1;

        // The z set here is discarded by the TargetPosition setter. Example with inversion on,
        // delta (10, 4), screenHeightFactor 1, movementFactor 25 and deltaTime 0.02: x changes by
        // -5 and y by +2.
        var horizontalDrag = new Vector3(signFactor * dragDelta.x, -signFactor * dragDelta.y, zPosition);

        var positionDelta = horizontalDrag * screenHeightFactor * movementFactor * Time.deltaTime;

        TargetPosition += positionDelta;
    }

    private Vector3 ClampInMovementBounds(Vector3 position)
    {
        var clampedX = Mathf.Clamp(position.x, minX, maxX);
        var clampedY = Mathf.Clamp(position.y, minY, maxY);

        return new Vector3(clampedX, clampedY, zPosition);
    }

    #region FingerGestures callbacks

    private void FingerGestures_OnDragBegin(Vector2 fingerPos, Vector2 startPos)
    {
        if (!isEnabled)
        {
            return;
        }

        InitializeDragging();
    }

    private void FingerGestures_OnDragMove(Vector2 fingerPos, Vector2 delta)
    {
        if (!isEnabled)
        {
            return;
        }

        // The first move faster than minSlideSpeed only arms dragging, and panning starts with the
        // next move event. Slower moves before that are ignored.
        if (isDragging)
        {
            CalculateTargetPosition(delta);
        }
        else if (delta.magnitude > minSlideSpeed)
        {
            isDragging = true;
        }
    }

    private void FingerGestures_OnDragEnd(Vector2 fingerPos)
    {
        if (!isEnabled)
        {
            return;
        }

        ResetDragging();
    }

    private void FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos)
    {
        if (!isEnabled)
        {
            return;
        }

        // A touch stops any ongoing slide by retargeting the camera's current position, clamped to
        // the bounds.
        TargetPosition = cameraTransform.position;
        ResetDragging();
    }

    #endregion FingerGestures callbacks
}
