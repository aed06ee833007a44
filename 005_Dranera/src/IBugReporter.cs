/// <summary>
/// Contract for passing Unity log entries onward, with a settable DebugLevel filter.
/// </summary>
public interface IBugReporter
{
    void Report(UnityEngine.LogType logType, string condition, string stackTrace);

    void SetFilter(DebugLevel filter);
}
