using UnityEngine;

/// <summary>
/// The camera positions of the command centre; SetupCameraAnchor moves the command centre anchor to
/// one of them before the camera navigates there.
/// </summary>
public class CommandCenterCameraSettings : Singleton<CommandCenterCameraSettings>
{
    public enum RoomCameraPosition
    {
        Default
    }

    [SerializeField]
    private Transform defaultCameraPivot;

    public void SetupCameraAnchor(CameraAnchor anchor, RoomCameraPosition position)
    {
        anchor.transform.position = defaultCameraPivot.position;
        anchor.transform.rotation = defaultCameraPivot.rotation;
    }
}
