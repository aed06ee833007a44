using UnityEngine;

/// <summary>
/// The battle camera. Its controlling state says whether the player may move it: the manual
/// controller works only in the MouseMove and AutoFocusPlusManualControlling states.
/// </summary>
public class BattleCameraManager : Singleton<BattleCameraManager>
{
    public enum CameraControllingState
    {
        AutoFocus,
        AutoFocusPlusManualControlling,
        Locked,
        MouseMove
    }

    [SerializeField]
    private CameraController manualController;

    [SerializeField]
    private Shaker cameraShaker;

    public void SetCameraControllingState(CameraControllingState state)
    {
        manualController.IsEnabled = state == CameraControllingState.MouseMove
            || state == CameraControllingState.AutoFocusPlusManualControlling;
    }

    public void ShakeCamera(float duration)
    {
        cameraShaker.Shake(duration);
    }
}
