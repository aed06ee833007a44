using System;
using System.Collections.Generic;
using Dranera.Unity.Common.Core;
using UnityEngine;

/// <summary>
/// The client's log. Every message goes to the engine's console as "[TAG] message" (Debug.Log,
/// LogWarning or LogError by level), and then as a LogObject to each writer added with AddWriter.
/// </summary>
public static class Logger
{
    private static readonly List<IRemoteLogWriter> Writers = new List<IRemoteLogWriter>();

    /// <summary>
    /// The client version written into every LogObject; the client sets it when it starts.
    /// </summary>
    public static string ClientVersion { get; set; }

    public static void AddWriter(IRemoteLogWriter writer)
    {
        if (!Writers.Contains(writer))
        {
            Writers.Add(writer);
        }
    }

    public static void RemoveWriter(IRemoteLogWriter writer)
    {
        Writers.Remove(writer);
    }

    public static void Log(string message, string tag)
    {
        Log(message, tag, LogLevel.Info);
    }

    /// <summary>
    /// A message with a detail number is a detail of the flow and is written at Debug level.
    /// </summary>
    public static void Log(string message, string tag, int detail)
    {
        Log(message, tag, LogLevel.Debug);
    }

    public static void Log(string message, string tag, LogLevel logLevel)
    {
        Write(logLevel, message, tag);
    }

    public static void LogWarning(string message)
    {
        LogWarning(message, LogTag.Ungrouped);
    }

    public static void LogWarning(string message, string tag)
    {
        Write(LogLevel.Warning, message, tag);
    }

    /// <summary>
    /// The context names the object the warning is about; the console does not show it.
    /// </summary>
    public static void LogWarning(string message, string tag, UnityEngine.Object context)
    {
        Write(LogLevel.Warning, message, tag);
    }

    public static void LogError(string message)
    {
        LogError(message, LogTag.Ungrouped);
    }

    public static void LogError(string message, string tag)
    {
        Write(LogLevel.Error, message, tag);
    }

    private static void Write(LogLevel logLevel, string message, string tag)
    {
        string text = string.Format("[{0}] {1}", tag, message);
        switch (logLevel)
        {
            case LogLevel.Warning:
                Debug.LogWarning(text);
                break;
            case LogLevel.Error:
                Debug.LogError(text);
                break;
            default:
                Debug.Log(text);
                break;
        }

        var logObject = new LogObject
        {
            Level = logLevel,
            Tag = tag,
            Message = message,
            ClientVersion = ClientVersion,
            Time = DateTime.UtcNow
        };

        foreach (var writer in Writers.ToArray())
        {
            writer.WriteLog(logObject);
        }
    }
}
