/// <summary>
/// Exposes the current CameraAnchor and try-pattern lookups for the last end reached from a start
/// anchor, or the last start leading to an end anchor.
/// </summary>
public interface INavigationHistory
{
    CameraAnchor CurrentAnchor
    {
        get;
    }

    bool TryGetLastEndForAnchor(CameraAnchor startAnchor, out CameraAnchor endAnchor);

    bool TryGetLastStartForAnchor(CameraAnchor endAnchor, out CameraAnchor startAnchor);
}
