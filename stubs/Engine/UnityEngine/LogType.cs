// Stand-in for the Unity engine: LogType, the kind of a log message.
namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }
}
