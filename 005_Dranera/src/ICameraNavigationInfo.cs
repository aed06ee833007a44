/// <summary>
/// Initial camera pivot plus a field of view that callers may change.
/// </summary>
public interface ICameraNavigationInfo
{
    PivotInfo InitialPivot { get; }

    float CameraFov { get; set; }
}
