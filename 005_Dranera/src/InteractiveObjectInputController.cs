/*
 * Turns single-finger gestures into a Tap event for the object whose collider the finger hits. A
 * press is handled first and, when isBlockedByUI is set, records whether the finger went down on
 * UI. The later tap raycasts through the interaction camera against this collider. Tap is raised
 * with the hit point only when the hit is confirmed and the press was not on UI. That UI flag is
 * the state shared between the two handlers and is cleared after each processed tap. The shared
 * tap recognizer is configured in Start.
 */
using System;
using UnityEngine;

/// <summary>
/// Component for processing interaction input with component target.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class InteractiveObjectInputController : MonoBehaviour
{
    /// <summary>
    /// Passed to the tap recognizer as its move tolerance, so a finger may drift up to 100 units
    /// and still count as a tap.
    /// </summary>
    private const float MAX_AVAILABLE_TOUCH_DELTA = 100f;
    private const float MAX_TAP_DURATION = 0;
    private const float MAX_DELAY_BETWEEN_TAPS = 0; 

    [SerializeField]
    protected UnityEngine.Camera interactionCamera;

    [SerializeField]
    protected bool isInteractive = true;
        
    [SerializeField]
    protected bool isBlockedByUI = true;

    [SerializeField]
    protected bool isEnabledOverlay;

    private bool isInteractedWithUI;
    private InteractiveObjectRaycaster raycaster;
    private SingleFingerGestures singleFingerGestures;

    private Collider myCollider;

    /// <summary>
    /// Occurs when the input interaction "Tap" performed.
    /// </summary>
    public event Action<ObjectInteractionEventArgs> Tap;

    /// <summary>
    /// Caches the collider on first access; both IsInteractive and the raycast go through it.
    /// </summary>
    private Collider MyCollider
    {
        get
        {
            if (myCollider == null)
            {
                myCollider = collider;
            }

            return myCollider;
        }
    }

    /// <summary>
    /// Gets or sets whether this <see cref="InteractiveObjectInputController"/> is interactive.
    /// </summary>
    public bool IsInteractive
    {       
        get { return isInteractive; }
        // Sets the field and enables or disables the collider in one assignment.
        set { MyCollider.enabled = isInteractive = value; }
    }

    protected void Awake()
    {
        singleFingerGestures = LazyPersistentSingleton<SingleFingerGestures>.Instance;
    }

    protected void Start()
    {
        raycaster = LazyPersistentSingleton<InteractiveObjectRaycaster>.Instance;
        
        SetupGesturesRecognizer();
    }

    protected void OnEnable()
    {
        // Unity runs Awake before OnEnable, so singleFingerGestures is already set here. OnDisable
        // removes these same handlers.
        singleFingerGestures.Tap += SingleFingerGestures_Tap;
        singleFingerGestures.Pressed += SingleFingerGestures_Pressed;
    }

    protected void OnDisable()
    {
        singleFingerGestures.Tap -= SingleFingerGestures_Tap;
        singleFingerGestures.Pressed -= SingleFingerGestures_Pressed;
    }

    /// <summary>
    /// Sets the interaction camera.
    /// </summary>
    public void SetInteractionCamera(Camera interactionCamera)
    {
        this.interactionCamera = interactionCamera;
    }        
        
    // Configures the default tap gesture recognizer.
    private void SetupGesturesRecognizer()
    {
        TapGestureRecognizer tapCoder;
        // Every instance reapplies the same settings to this default recognizer: one required tap,
        // an event on each tap, and the tolerance, duration and delay constants above.
        tapCoder = FingerGestures.Defaults.Tap;

        tapCoder.RequiredTaps = 1;
        tapCoder.RaiseEventOnEachTap = true;
        tapCoder.MoveTolerance = MAX_AVAILABLE_TOUCH_DELTA;
        tapCoder.MaxDuration = MAX_TAP_DURATION;
        tapCoder.MaxDelayBetweenTaps = MAX_DELAY_BETWEEN_TAPS; 
    }

    // Prepares args for actions subscribers and returns true, if this object interact with current gesture
    private bool IsInteractWithMe(Vector2 gestureStartPosition, out ObjectInteractionEventArgs eventArgs)
    {
        RaycastHit raycast;

        var isInteracted = raycaster.IsInteractWith(
            interactionCamera, 
            MyCollider, 
            gestureStartPosition, 
            out raycast,
            isEnabledOverlay);

        // Arguments are built whenever the raycast hits, but the method still returns false if the
        // press landed on UI.
        eventArgs = isInteracted ? new ObjectInteractionEventArgs(this, raycast.point) : null;

        return isInteracted && !isInteractedWithUI;
    }

    //Processes all gestures that pressed at specified finger position
    private void ProcessTap(Vector2 fingerPos)
    {
        var isCameraEnabled = interactionCamera.enabled && interactionCamera.gameObject.activeInHierarchy;

        if (!isCameraEnabled)
        {
            return;
        }

        ObjectInteractionEventArgs eventArgs;
        if (IsInteractWithMe(fingerPos, out eventArgs))
        {
            OnTap(eventArgs);
        }
            
        // Clearing the flag here makes each UI block apply to a single tap. When the camera is
        // disabled, the early return above leaves the flag set.
        isInteractedWithUI = false;
    }

    private void ProcessFingerDown(Vector2 fingerPos)
    {
        if (interactionCamera == null)
        {
            // A missing camera is reported on finger-down. The message reads
            // transform.parent.name, so the object must have a parent.
            throw new UnassignedReferenceException(string.Format(
                "Interactive object \"{0}/{1}\" has no assigned interaction camera.", 
                transform.parent.name, 
                gameObject.name));
        }

        var isCameraEnabled = interactionCamera.enabled && interactionCamera.gameObject.activeInHierarchy;

        if (!isCameraEnabled)
        {
            return;
        }

        if (isBlockedByUI)
        {
            isInteractedWithUI = raycaster.IsInteractWithUI(fingerPos);
        }
    }

    // Handle press event.
    private void SingleFingerGestures_Pressed(Vector2 fingerPos)
    {
        ProcessFingerDown(fingerPos);
    }

    // Handle tap event.
    private void SingleFingerGestures_Tap(Vector2 fingerPos)
    {
        ProcessTap(fingerPos);
    }

    // Invokes tap events.
    private void OnTap(ObjectInteractionEventArgs e)
    {
        // Copies the delegate so that a handler removed between the null check and the call cannot
        // lead to invoking null.
        var localHandler = Tap;

        if (localHandler != null)
        {
            localHandler(e);
        }
    }
}
