/*
 * Maps Unity log types to a display name and a debug level, and decides which types a given debug
 * level lets through.
 */
using Dranera.PocketTroopers.Common;
using UnityEngine;

public static class LogTypeExtension
{
	public static string ToClassName(this LogType logType)
	{
		switch (logType)
		{
		case LogType.Error:
		case LogType.Assert:
		case LogType.Exception:
			return "Error";
		case LogType.Log:
			return "Log";
		case LogType.Warning:
			return "Warning";
		default:
			return "Unknown";
		}
	}

	/// <summary>
	/// Returns the strictest level the type still passes: Log passes only at Micro, Warning at
	/// Micro and Minimal, and errors at every level up to Off.
	/// </summary>
	public static DebugLevel ToDebugLevel(this LogType logType)
	{
		switch (logType)
		{
		case LogType.Error:
		case LogType.Assert:
		case LogType.Exception:
			return DebugLevel.Off;
		case LogType.Log:
			return DebugLevel.Micro;
		case LogType.Warning:
			return DebugLevel.Minimal;
		default:
			return DebugLevel.Off;
		}
	}

	/// <summary>
	/// Each level drops more: Micro passes everything, Minimal drops Log, Off keeps errors,
	/// asserts, exceptions and other types, and None passes nothing.
	/// </summary>
	public static bool PassesThroughFilter(this LogType logType, DebugLevel filter)
	{
		return filter switch
		{
			DebugLevel.Micro => true, 
			DebugLevel.Minimal => logType != LogType.Log, 
			DebugLevel.Off => logType != LogType.Log && logType != LogType.Warning, 
			DebugLevel.None => false, 
			_ => false, 
		};
	}
}
