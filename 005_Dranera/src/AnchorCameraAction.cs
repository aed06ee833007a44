using Dranera.Unity.Actions;

/// <summary>
/// Navigates the military base camera to the anchor and goes on once the camera is anchored there.
/// </summary>
public class AnchorCameraAction : ExecutingAction
{
    private readonly MilitaryBaseCameraManager cameraManager;
    private readonly MilitaryBaseCameraAnchorId anchorId;

    public AnchorCameraAction(MilitaryBaseCameraManager cameraManager, MilitaryBaseCameraAnchorId anchorId)
    {
        this.cameraManager = cameraManager;
        this.anchorId = anchorId;
    }

    public override void Execute()
    {
        cameraManager.CameraAnchored += CameraManager_CameraAnchored;
        cameraManager.NavigateTo(cameraManager.GetAnchor(anchorId));
    }

    private void CameraManager_CameraAnchored(CameraAnchor anchor)
    {
        cameraManager.CameraAnchored -= CameraManager_CameraAnchored;
        InvokeNextActions();
    }
}
