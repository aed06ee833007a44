using UnityEngine;

/// <summary>
/// A place of the military base where the camera stands; the camera takes the anchor's position
/// and rotation. While the camera is there, the anchor's camera controller moves it by gestures
/// if the anchor is interactive.
/// </summary>
public class CameraAnchor : MonoBehaviour
{
    [SerializeField]
    private MilitaryBaseCameraAnchorId anchorId;

    [SerializeField]
    private float cameraFov = 60f;

    [SerializeField]
    private CameraController cameraController;

    [SerializeField]
    private bool isCameraInteractive = true;

    private CameraNavigationInfo navigationInfo;

    public CameraNavigationInfo NavigationInfo
    {
        get
        {
            if (navigationInfo == null)
            {
                navigationInfo = new CameraNavigationInfo(anchorId, new PivotInfo(transform, false), cameraFov);
            }

            return navigationInfo;
        }
    }

    public bool IsCameraInteractive
    {
        get { return isCameraInteractive; }
        set { isCameraInteractive = value; }
    }

    /// <summary>
    /// The controller that moves the camera at this anchor; null when the camera stays still here.
    /// </summary>
    public CameraController CameraController
    {
        get { return cameraController; }
    }
}
