/*
 * Appends filtered Unity log messages to log.txt in the persistent data folder, each under a UTC
 * server-time header. At construction, the file is deleted if it was created three or more days
 * earlier.
 */
using System;
using System.IO;
using Dranera.PocketTroopers.Common;
using UnityEngine;

public class LogFileReporter : IBugReporter
{
	private const int DaysToExpire = 3;

	private readonly string path;

	private DebugLevel debugLevel;

	public LogFileReporter(DebugLevel debugLevel)
	{
		this.debugLevel = debugLevel;
		path = string.Format("{0}/{1}", Application.persistentDataPath, "log.txt");
		CheckNeedToDeleteLogFile();
	}

	public void SetFilter(DebugLevel level)
	{
		debugLevel = level;
	}

	/// <summary>
	/// The file is opened for appending and closed on each call; errors, asserts and exceptions
	/// also get their stack trace.
	/// </summary>
	public void Report(LogType logType, string condition, string stackTrace)
	{
		if (!logType.PassesThroughFilter(debugLevel))
		{
			return;
		}
		StreamWriter streamWriter = File.AppendText(path);
		string value;
		switch (logType)
		{
		case LogType.Error:
		case LogType.Assert:
		case LogType.Exception:
			value = $"===== {ServerTime.UtcNow} (UTC) =====\n{logType}:\n{condition} \n {stackTrace}\n";
			break;
		default:
			value = $"===== {ServerTime.UtcNow} (UTC) =====\n{logType}:\n{condition} \n";
			break;
		}
		streamWriter.Write(value);
		streamWriter.Close();
	}

	private void CheckNeedToDeleteLogFile()
	{
		FileInfo fileInfo = new FileInfo(path);
		// Age is measured from the file's creation and checked once per reporter, so a file
		// created 2 days 23 hours ago is kept and is deleted only by a reporter built later.
		if (fileInfo.Exists && DateTime.Now - fileInfo.CreationTime >= TimeSpan.FromDays(3.0))
		{
			fileInfo.Delete();
		}
	}
}
