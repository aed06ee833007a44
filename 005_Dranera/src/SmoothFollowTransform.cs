/*
 * Each frame makes this object copy the world position and rotation of a target transform, axis by
 * axis, either at once or eased toward it. Update calls FollowPosition and FollowRotation as the
 * two master flags allow. Start sets both flags on, which overrides their inspector values. Each
 * follow step returns early when the gap on every axis is below its threshold. Otherwise it
 * replaces the chosen axes with the target's values and assigns the result, or Lerps or Slerps by
 * smoothnessParameter. myTransform is cached in Awake, and targetToFollow must be assigned before
 * the first Update.
 */
using System;
using UnityEngine;

public sealed class SmoothFollowTransform : MonoBehaviour
{
    [Tooltip("The transform, whose global position should copy the owner of the script.")]
    [SerializeField]
    private Transform targetToFollow;

    [SerializeField]
    [Tooltip("If the difference between positions of game objects' transform and target's transform is less than this value, it will not trigger changing position of the game object. Threshold is considered to be cut if at least one vector's component has been reached.")]
    private Vector3 positionFollowThreshold;

    [Tooltip("If the difference between rotation of game objects' transform and target's transform is less than this value, it will not trigger changing rotation of the game object. Threshold is considered to be cut if at least one vector's component has been reached.")]
    [SerializeField]
    private Vector3 rotationFollowThreshold;

    [Tooltip("Specify if the game object should copy position component of the specified target.")]
    [SerializeField]
    private bool isFollowPosition = true;

    [Tooltip("Specifies if the owner of the script should copy the global X-coordinate of the specified target.")]
    [SerializeField]
    private bool isFollowPositionX = true;

    [Tooltip("Specifies if the owner of the script should copy the global X-coordinate of the specified target.")]
    [SerializeField]
    private bool isFollowPositionY = true;

    [Tooltip("Specifies if the owner of the script should copy the global X-coordinate of the specified target.")]
    [SerializeField]
    private bool isFollowPositionZ = true;

    [Tooltip("Specify if the game object should copy rotation component of the specified target.")]
    [SerializeField]
    private bool isFollowRotation = true;

    [Tooltip("Specifies if the owner of the script should copy X-component (of Euler angles) of rotation of specified target.")]
    [SerializeField]
    private bool isFollowRotationX = true;

    [Tooltip("Specifies if the owner of the script should copy Y-component (of Euler angles) of rotation of specified target.")]
    [SerializeField]
    private bool isFollowRotationY = true;

    [Tooltip("Specifies if the owner of the script should copy Z-component (of Euler angles) of rotation of specified target.")]
    [SerializeField]
    private bool isFollowRotationZ = true;

    [Tooltip("Allow smooth interpolating to the target transform.")]
    [SerializeField]
    private bool smoothFoollow;

    /// <summary>
    /// Used as the interpolation fraction once per Update, not per second. With 0.5 the remaining
    /// gap halves each frame, so the easing speed depends on the frame rate.
    /// </summary>
    [Tooltip("Parameter, defining the smoothness of interpolating to the transform parameters of the target. If set to 1 - game object will copy all transform parameters instantly. If set to 0 - game object will not follow the specified target.")]
    [Range(0.0f, 1f)]
    [SerializeField]
    private float smoothnessParameter;

    /// <summary>
    /// Cached in Awake and read by both follow steps.
    /// </summary>
    private Transform myTransform;

    public Vector3 PositionFollowThreshold
    {
        get
        {
            return positionFollowThreshold;
        }

        set
        {
            positionFollowThreshold = value;
        }
    }

    public Vector3 RotationFollowThreshold
    {
        get
        {
            return rotationFollowThreshold;
        }

        set
        {
            rotationFollowThreshold = value;
        }
    }

    public bool IsFollowRotation
    {
        get
        {
            return isFollowRotation;
        }

        set
        {
            isFollowRotation = value;
        }
    }

    public bool IsFollowPosition
    {
        get
        {
            return isFollowPosition;
        }

        set
        {
            isFollowPosition = value;
        }
    }

    public bool SmoothFollow
    {
        get
        {
            return smoothFoollow;
        }

        set
        {
            smoothFoollow = value;
        }
    }

    public float SmoothnessParameter
    {
        get
        {
            return smoothnessParameter;
        }

        set
        {
            // Clamping keeps scripted values in the same 0..1 range that the Range attribute
            // enforces in the inspector.
            smoothnessParameter = Mathf.Clamp01(value);
        }
    }

    void Awake()
    {
        myTransform = transform;
    }

    void Update()
    {
        if (isFollowPosition)
        {
            FollowPosition();
        }

        if (isFollowRotation)
        {
            FollowRotation();
        }
    }

    /// <summary>
    /// Start runs after Awake and before the first Update. Calling StopFollow before Start has no
    /// lasting effect, because this turns both flags back on.
    /// </summary>
    void Start()
    {
        StartFollow();
    }

    public void StartFollow()
    {
        isFollowPosition = isFollowRotation = true;
    }

    public void StopFollow()
    {
        isFollowPosition = isFollowRotation = false;
    }

    /// <summary>
    /// Axes turned off keep this object's own coordinate but still take part in the threshold test.
    /// </summary>
    public void SpecifyPositionFollowAxis(bool followX, bool followY, bool followZ)
    {
        isFollowPositionX = followX;
        isFollowPositionY = followY;
        isFollowPositionZ = followZ;
    }

    public void SpecifyRotationFollowAxis(bool followX, bool followY, bool followZ)
    {
        isFollowRotationX = followX;
        isFollowRotationY = followY;
        isFollowRotationZ = followZ;
    }

    private void FollowPosition()
    {
        float myX = myTransform.position.x;
        float myY = myTransform.position.y;
        float myZ = myTransform.position.z;

        float targetX = targetToFollow.position.x;
        float targetY = targetToFollow.position.y;
        float targetZ = targetToFollow.position.z;

        // All three axes are tested, even ones that are not followed. With threshold (1,1,1), a
        // gap of (0.2, 5, 0.3) and Y not followed, the step is not skipped and X and Z snap to the
        // target.
        bool xDifferenceLessThanThreshold = Mathf.Abs(myX - targetX) < positionFollowThreshold.x;
        bool yDifferenceLessThanThreshold = Mathf.Abs(myY - targetY) < positionFollowThreshold.y;
        bool zDifferenceLessThanThreshold = Mathf.Abs(myZ - targetZ) < positionFollowThreshold.z;

        // Only when every axis is inside its threshold does the step return. One axis beyond it
        // updates all followed axes.
        if (xDifferenceLessThanThreshold && yDifferenceLessThanThreshold && zDifferenceLessThanThreshold)
        {
            return;
        }

        if (isFollowPositionX)
        {
            myX = targetX;
        }

        if (isFollowPositionY)
        {
            myY = targetY;
        }

        if (isFollowPositionZ)
        {
            myZ = targetZ;
        }

        Vector3 newPosition = new Vector3(myX, myY, myZ);

        // With smoothnessParameter 0.25, x moves from 0 toward 8 to 2, then to 3.5 on the next
        // frame. Once every gap falls below the threshold, movement stops, leaving a gap of up to
        // the threshold.
        myTransform.position = smoothFoollow ? Vector3.Lerp(myTransform.position, newPosition, smoothnessParameter)
                                             : newPosition;
    }

    private void FollowRotation()
    {
        // eulerAngles are in 0..360, so angles of 359 and 1 differ by 358 in these tests, not 2.
        Vector3 myEulerAngles = myTransform.rotation.eulerAngles;

        float myX = myEulerAngles.x;
        float myY = myEulerAngles.y;
        float myZ = myEulerAngles.z;

        Vector3 targetEulerAngles = targetToFollow.rotation.eulerAngles;

        float targetX = targetEulerAngles.x;
        float targetY = targetEulerAngles.y;
        float targetZ = targetEulerAngles.z;

        bool xAnglesDifferenceLessThanThreshold = Mathf.Abs(myX - targetX) < rotationFollowThreshold.x;
        bool yAnglesDifferenceLessThanThreshold = Mathf.Abs(myY - targetY) < rotationFollowThreshold.y;
        bool zAnglesDifferenceLessThanThreshold = Mathf.Abs(myZ - targetZ) < rotationFollowThreshold.z;

        if (xAnglesDifferenceLessThanThreshold && yAnglesDifferenceLessThanThreshold && zAnglesDifferenceLessThanThreshold)
        {
            return;
        }

        if (isFollowRotationX)
        {
            myX = targetX;
        }

        if (isFollowRotationY)
        {
            myY = targetY;
        }

        if (isFollowRotationZ)
        {
            myZ = targetZ;
        }

        // Rebuilt from mixed Euler components, so axes that are not followed keep this object's
        // current angles.
        Quaternion newRotation = Quaternion.Euler(myX, myY, myZ);

        myTransform.rotation = smoothFoollow ? Quaternion.Slerp(myTransform.rotation, newRotation, smoothnessParameter)
                                             : newRotation;
    }
}
