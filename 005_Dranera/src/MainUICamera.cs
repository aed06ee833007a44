using UnityEngine;

/// <summary>
/// The scene's main UI camera.
/// </summary>
public class MainUICamera : Singleton<MainUICamera>
{
    [SerializeField]
    private UICamera mainCamera;

    public UICamera MainCamera
    {
        get { return mainCamera; }
    }
}
