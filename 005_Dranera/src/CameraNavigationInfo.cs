/// <summary>
/// What the camera needs to stand at an anchor: the anchor's id, its pivot and the field of view.
/// </summary>
public class CameraNavigationInfo : ICameraNavigationInfo
{
    public CameraNavigationInfo(MilitaryBaseCameraAnchorId anchorId, PivotInfo initialPivot, float cameraFov)
    {
        AnchorId = anchorId;
        InitialPivot = initialPivot;
        CameraFov = cameraFov;
    }

    public MilitaryBaseCameraAnchorId AnchorId { get; private set; }

    public PivotInfo InitialPivot { get; private set; }

    public float CameraFov { get; set; }
}
