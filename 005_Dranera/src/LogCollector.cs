using Dranera.Unity.Common.Core;
using UnityEngine;

/// <summary>
/// The boot scene's part that joins the client's log to its writers for the life of the app: each
/// message the engine logs goes to the log file (LogFileReporter, at the DebugConfiguration's
/// LogFileLevel) and to the bug reports (ParseLogWriter), and each Logger log to Logmatic
/// (LogmaticLogWriter).
/// </summary>
public class LogCollector : MonoBehaviour
{
    private IBugReporter bugReporter;

    private ParseLogWriter parseLogWriter;

    private LogmaticLogWriter logmaticLogWriter;

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        bugReporter = new LogFileReporter(DebugConfiguration.Instance.LogFileLevel);
        parseLogWriter = LazyPersistentSingleton<ParseLogWriter>.Instance;
        logmaticLogWriter = LazyPersistentSingleton<LogmaticLogWriter>.Instance;
    }

    private void OnEnable()
    {
        Application.logMessageReceived += Application_LogMessageReceived;
        Logger.AddWriter(logmaticLogWriter);
    }

    private void OnDisable()
    {
        Application.logMessageReceived -= Application_LogMessageReceived;
        Logger.RemoveWriter(logmaticLogWriter);
    }

    private static LogLevel ToLogLevel(LogType logType)
    {
        switch (logType)
        {
            case LogType.Log:
                return LogLevel.Info;
            case LogType.Warning:
                return LogLevel.Warning;
            default:
                return LogLevel.Error;
        }
    }

    private void Application_LogMessageReceived(string condition, string stackTrace, LogType logType)
    {
        bugReporter.Report(logType, condition, stackTrace);
        parseLogWriter.WriteLog(ToLogLevel(logType), condition, stackTrace);
    }
}
