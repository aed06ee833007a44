/*
 * Stores log objects in a file-backed queue under the app's persistent data path and sends them in
 * batches through a remote log client. WriteLog does nothing until Awake has run, because Awake
 * creates the queue, installs the level, client-version and message filters, and builds the
 * client. WriteLog queues only entries that pass every filter, then saves the queue. Update waits
 * until more than sendRate seconds have passed since the last send. It then dequeues up to
 * batchSize entries and starts a coroutine that sends them and saves the queue again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dranera.Unity.Common.Core;
using UnityEngine;
using Dranera.PocketTroopers.Common.Utils;

public sealed class LogmaticLogWriter : LazyPersistentSingleton<LogmaticLogWriter>, ILogWriter, IRemoteLogWriter
{
	private const string FILE_NAME = "LogmaticLogQueue.txt";

	private readonly IList<ILogObjectFilter> filters = new List<ILogObjectFilter>();

	/// <summary>
	/// Minimum number of seconds between batch sends, compared with Time.time in CanSendReport.
	/// </summary>
	private readonly float sendRate = 5f;

	/// <summary>
	/// Enqueuing is allowed while Count &lt;= 1000, so the queue can reach 1001 entries before new
	/// ones are refused.
	/// </summary>
	private readonly int queueSize = 1000;

	private readonly int batchSize = 5;

	private FileObjectQueue<LogObject> sendQueue;

	private LogmaticClient logmaticClient;

	private float lastLogSendTime;

	public LogmaticLogWriter()
	{
	}

	private void Awake()
	{
		JSONSerializer serializer = new JSONSerializer();
		sendQueue = new FileObjectQueue<LogObject>(Path.Combine(Application.persistentDataPath, FILE_NAME), serializer);
		SetConfiguration(LogLevel.Info, new string[]
		{
			AppConfiguration.Version
		}, new string[]
		{
			"[EGL] Unable to acquire context",
			"DontDestroyOnLoad only work for root GameObjects or components on root GameObjects.",
			"Unavailable product"
		});
		string logmaticApiKey = AppConfiguration.Credentials.LogmaticApiKey;
		logmaticClient = new LogmaticClient(logmaticApiKey, serializer);
	}

	private void Update()
	{
		if (this.CanSendReport)
		{
			List<LogObject> batch = new List<LogObject>();
			// Takes at most batchSize entries. With three queued, the batch holds three and the
			// queue is left empty.
			for (int i = 0; i < batchSize && sendQueue.Count > 0; i++)
			{
				batch.Add(sendQueue.Dequeue());
			}
			// Setting the time when the batch is sent stops the following frames from starting
			// another send while this request is in flight.
			lastLogSendTime = Time.time;
			StartCoroutine(SendLogs(batch));
		}
	}

	public void SetConfiguration(LogLevel minLogLevel)
	{
		// Only one level filter is ever kept, because an existing one is removed before the new
		// one is added.
		ILogObjectFilter levelFilter = filters.FirstOrDefault((ILogObjectFilter item) => item is LevelLogFilter);
		if (levelFilter != null)
		{
			filters.Remove(levelFilter);
		}
		filters.Add(new LevelLogFilter(minLogLevel));
	}

	public void SetConfiguration(LogLevel minLogLevel, IList<string> supportedClientVersions, IList<string> messagesToFilter)
	{
		AssertUtils.NotNull(supportedClientVersions, "supportedVersions");
		AssertUtils.NotNull(messagesToFilter, "messagesToFilter");
		// Each filter type is replaced rather than stacked, so calling this again leaves exactly
		// one level, one version and one message filter.
		SetConfiguration(minLogLevel);
		ILogObjectFilter versionFilter = filters.FirstOrDefault((ILogObjectFilter item) => item is ClientVersionLogFilter);
		if (versionFilter != null)
		{
			filters.Remove(versionFilter);
		}
		filters.Add(new ClientVersionLogFilter(supportedClientVersions));
		ILogObjectFilter messageFilter = filters.FirstOrDefault((ILogObjectFilter item) => item is MessageLogFilter);
		if (messageFilter != null)
		{
			filters.Remove(messageFilter);
		}
		filters.Add(new MessageLogFilter(messagesToFilter));
	}

	public void WriteLog(LogObject logObject)
	{
		if (this.CanEnqueueReport(logObject))
		{
			sendQueue.Enqueue(logObject);
			// Saving after every enqueue writes new entries to the file straight away.
			sendQueue.Save();
		}
	}

	private static AppConfiguration AppConfiguration
	{
		get
		{
			return ConfigurationManager<AppConfiguration>.Configuration;
		}
	}

	private bool CanEnqueueReport(LogObject logObject)
	{
		if (sendQueue == null)
		{
			return false;
		}
		// Only back-to-back repeats are dropped: a message equal to the last queued entry is
		// refused, but one equal to an older entry still passes.
		bool isRepeated = sendQueue.Last != null && sendQueue.Last.Message.Equals(logObject.Message);
		return sendQueue.Count <= queueSize && filters.All((ILogObjectFilter filter) => filter.IsLogPasses(logObject)) && !isRepeated;
	}

	private bool CanSendReport
	{
		get
		{
			return Time.time - lastLogSendTime > sendRate && sendQueue.Count > 0;
		}
	}

	private IEnumerator SendLogs(IList<LogObject> logs)
	{
		using (WWW www = logmaticClient.Send(logs))
		{
			yield return www;
			// Timing is reset again after the request finishes, so the next batch waits a full interval.
			lastLogSendTime = Time.time;
			// The batch was dequeued before the send, so saving here writes the shortened queue. A
			// failed send only logs the error and does not put the batch back.
			sendQueue.Save();
			if (!string.IsNullOrEmpty(www.error))
			{
				Debug.Log("LogmaticLogWriter send log error: " + www.error);
			}
		}
		yield break;
	}
}
