using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Moves the military base camera between the anchors. NavigateTo raises NavigationStarted, tweens
/// the camera to the anchor over the navigation time, and raises CameraAnchored when it arrives.
/// The anchor's camera controller works only while gesture navigation is enabled, the anchor is
/// interactive and, with inner controller validation active, the current menu screen allows
/// gestures. The anchors are found in the scene; the camera starts at the initial anchor.
/// </summary>
public class MilitaryBaseCameraManager : Singleton<MilitaryBaseCameraManager>
{
    [SerializeField]
    private Camera cam;

    [SerializeField]
    private MilitaryBaseCameraAnchorId initialAnchorId;

    [SerializeField]
    private float navigationTime = 1f;

    private bool isGestureNavigationEnabled = true;
    private bool isInnerControllerValidationActive = true;

    public event Action<CameraAnchor> NavigationStarted;

    public event Action<CameraAnchor> CameraAnchored;

    public CameraAnchor CurrentAnchor { get; private set; }

    public bool IsCameraInTransition { get; private set; }

    public bool IsGestureNavigationEnabled
    {
        get
        {
            return isGestureNavigationEnabled;
        }

        set
        {
            isGestureNavigationEnabled = value;
            UpdateAnchorController();
        }
    }

    public bool IsInnerControllerValidationActive
    {
        get
        {
            return isInnerControllerValidationActive;
        }

        set
        {
            isInnerControllerValidationActive = value;
            UpdateAnchorController();
        }
    }

    /// <summary>
    /// The anchor with the id, or null when the scene has none.
    /// </summary>
    public CameraAnchor GetAnchor(MilitaryBaseCameraAnchorId anchorId)
    {
        return FindObjectsOfType(typeof(CameraAnchor), true)
            .Cast<CameraAnchor>()
            .FirstOrDefault(anchor => anchor.NavigationInfo.AnchorId == anchorId);
    }

    public void NavigateTo(CameraAnchor anchor)
    {
        SetAnchorControllerEnabled(CurrentAnchor, false);
        IsCameraInTransition = true;

        if (NavigationStarted != null)
        {
            NavigationStarted(anchor);
        }

        TweenTransform tween = TweenTransform.Begin(cam.gameObject, navigationTime, cam.transform, anchor.transform);
        tween.SetOnFinished(() => OnAnchored(anchor));
    }

    protected void Start()
    {
        CurrentAnchor = GetAnchor(initialAnchorId);
        if (CurrentAnchor != null)
        {
            cam.transform.position = CurrentAnchor.transform.position;
            cam.transform.rotation = CurrentAnchor.transform.rotation;
        }
    }

    protected void Update()
    {
        // The current screen may change while the camera stands at an anchor.
        if (!IsCameraInTransition)
        {
            UpdateAnchorController();
        }
    }

    private void OnAnchored(CameraAnchor anchor)
    {
        CurrentAnchor = anchor;
        IsCameraInTransition = false;
        UpdateAnchorController();

        if (CameraAnchored != null)
        {
            CameraAnchored(anchor);
        }
    }

    private void UpdateAnchorController()
    {
        if (CurrentAnchor == null || IsCameraInTransition)
        {
            return;
        }

        bool isScreenAllowingGestures = true;
        if (isInnerControllerValidationActive)
        {
            MenuScreensController screensController = MenuScreensController.Instance;
            MenuScreen screen = screensController != null ? screensController.CurrentScreen : null;
            isScreenAllowingGestures = screen != null && screen.IsGestureNavigationEnabled;
        }

        SetAnchorControllerEnabled(
            CurrentAnchor,
            isGestureNavigationEnabled && CurrentAnchor.IsCameraInteractive && isScreenAllowingGestures);
    }

    private static void SetAnchorControllerEnabled(CameraAnchor anchor, bool isEnabled)
    {
        if (anchor != null && anchor.CameraController != null && anchor.CameraController.IsEnabled != isEnabled)
        {
            anchor.CameraController.IsEnabled = isEnabled;
        }
    }
}
