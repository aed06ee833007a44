/*
 * Turns log messages into bug reports carrying scene, device, player, battle and version data, and
 * keeps them in a file-backed queue for Parse. WriteLog queues a report only when the queue has
 * room, no queued report has the same condition, and every filter passes. Awake creates the client
 * and downloads a remote configuration, and until that arrives Update sends nothing. After that,
 * Update dequeues and sends one report each time sendRate seconds have passed since the last
 * response and the client version is listed as supported.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Serialization;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.SceneManagement;

public sealed class ParseLogWriter : LazyPersistentSingleton<ParseLogWriter>, ILogWriter
{
    private const string FILE_NAME = "ParseLogQueue.txt";
    private readonly IDataSerializer serializer = new JSONSerializer();
    private readonly List<IParseLogFilter> filters = new List<IParseLogFilter>();
    private LogLevel minLogLevel = LogLevel.Warning;
    private ParseClient parseClient;
    /// <summary>
    /// Static, so every instance shares one queue and its file under
    /// Application.persistentDataPath.
    /// </summary>
    private static readonly FileObjectQueue<ParseBugReport> SendQueue = new FileObjectQueue<ParseBugReport>(Path.Combine(Application.persistentDataPath, FILE_NAME));
    private bool isConfigurationLoaded;
    private ParseBugReporterConfig config;
    private float lastReportSendTime;
    /// <summary>
    /// Defaults for seconds between sends and maximum queued reports, used until the remote
    /// configuration overrides them.
    /// </summary>
    private float sendRate = 1.0f;
    private int queueSize = 1000;

    private static AppConfiguration AppConfiguration => ConfigurationManager<AppConfiguration>.Configuration;

    private void Awake()
    {
        // Reports can still be queued while this is false, but none is sent.
        this.isConfigurationLoaded = false;

        this.filters.Add(new IgnoreByConditionLogFilter("[EGL] Unable to acquire context"));
        this.filters.Add(new IgnoreByConditionLogFilter("DontDestroyOnLoad only work for root GameObjects or components on root GameObjects."));
        // Registered with the default Warning level; SetLogLevel later changes this same filter
        // rather than adding another.
        this.filters.Add(new LogLevelFilter(this.minLogLevel));

        string appId = AppConfiguration.Credentials.ParseAppId;
        string restApiKey = AppConfiguration.Credentials.ParseRestApiKey;

        this.parseClient = new ParseClient(appId, restApiKey);
        this.StartCoroutine(this.LoadConfiguration());
    }

    private void Update()
    {
        if (this.CanSendReport)
        {
            // The dequeued state is written to the file by Save in SendReport once the request
            // finishes.
            ParseBugReport report = SendQueue.Dequeue(false);
            this.StartCoroutine(this.SendReport(report));
        }
    }

    public void SetLogLevel(LogLevel minLogLevel)
    {
        this.minLogLevel = minLogLevel;

        // Only the first LogLevelFilter found is changed; one is added when none exists.
        IParseLogFilter filter = this.filters.FirstOrDefault(item => item is LogLevelFilter);

        if (filter != null)
        {
            ((LogLevelFilter)filter).LogLevel = minLogLevel;
        }
        else
        {
            IParseLogFilter logLevelFilter = new LogLevelFilter(minLogLevel);
            this.filters.Add(logLevelFilter);
        }
    }

    public void WriteLog(LogLevel logLevel, string condition, string stackTrace)
    {
        ParseBugReport report = CreateParseBugReport(logLevel, condition, stackTrace);
        if (this.CanEnqueueReport(report))
        {
            SendQueue.Enqueue(report, true);
        }
    }

    private static string GetPlayerId()
    {
        string playerId = null;
        if (GameContext.Game != null && GameContext.Game.Player != null)
        {
            playerId = GameContext.Game.Player.Id;
        }

        // Missing or empty values become "N/A", so every report field holds text.
        return !string.IsNullOrEmpty(playerId) ? playerId : "N/A";
    }

    private static string GetArmyName()
    {
        string armyName = null;
        if (GameContext.Game != null && GameContext.Game.Player != null)
        {
            armyName = GameContext.Game.Player.Name;
        }

        return !string.IsNullOrEmpty(armyName) ? armyName : "N/A";
    }

    private static string GetClientVersion()
    {
        return AppConfiguration != null ? AppConfiguration.Version : "N/A";
    }

    private static string GetBattleData()
    {
        // Battle state is serialized only when the current location is a BattleLocation.
        if (GameContext.Game != null && GameContext.Game.CurrentLocation != null && GameContext.Game.CurrentLocation is BattleLocation)
        {
            BattleLocation battleLocation = (BattleLocation)GameContext.Game.CurrentLocation;

            IDataSerializer serializer = new JSONSerializer();
            return serializer.Serialize(battleLocation.Battle);
        }

        return "N/A";
    }

    /// <summary>
    /// Removes every occurrence of the current moment's long time string, so messages differing
    /// only by an embedded timestamp of this moment compare equal; null or empty input becomes
    /// "N/A".
    /// </summary>
    private static string GetConditionWithoutTime(string condition)
    {
        string timePart = DateTime.Now.ToLongTimeString();
        if (!string.IsNullOrEmpty(condition))
        {
            if (condition.Contains(timePart))
            {
                return condition.Replace(timePart, string.Empty);
            }

            return condition;
        }

        return "N/A";
    }

    private static ParseBugReport CreateParseBugReport(LogLevel logLevel, string condition, string stackTrace)
    {
        // All fields are captured when the message is logged, so scene, player and battle data
        // describe that moment rather than the moment of sending.
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("condition", GetConditionWithoutTime(condition));
        data.Add("stackTrace", stackTrace);
        data.Add("scene", SceneManager.GetActiveScene().name);
        data.Add("deviceModel", SystemInfo.deviceModel);
        data.Add("deviceUid", DeviceIdentity.GetDeviceId());
        data.Add("devicePlatform", DeviceIdentity.GetDevicePlatform().ToString());
        data.Add("armyName", GetArmyName());
        data.Add("playerId", GetPlayerId());
        data.Add("battleData", GetBattleData());
        data.Add("unityVersion", Application.unityVersion);
        data.Add("clientVersion", GetClientVersion());

        return new ParseBugReport(logLevel, data);
    }

    private bool CanEnqueueReport(ParseBugReport report)
    {
        // With queueSize 1000, a report is accepted while 999 or fewer are queued; a report whose
        // condition matches a queued one is dropped even when its stack trace differs.
        return SendQueue.Count < this.queueSize
            && !SendQueue.Any(item => item.HasSameCondition(report))
            && this.filters.All(filter => filter.IsReportPasses(report));
    }

    /// <summary>
    /// isConfigurationLoaded is checked first, so CheckClientVersion reads config only after it is
    /// set. Example: with sendRate 1.0 and the last response at 10.0, sending resumes once
    /// Time.time passes 11.0.
    /// </summary>
    private bool CanSendReport => this.isConfigurationLoaded && Time.time - this.lastReportSendTime > this.sendRate && CheckClientVersion() && SendQueue.Count > 0;

    private IEnumerator SendReport(ParseBugReport report)
    {
        using (WWW www = this.parseClient.Send(report))
        {
            yield return www;

            // The time is taken when the response arrives, not when the request starts.
            this.lastReportSendTime = Time.time;
            // The report was already dequeued, so after an error it is only logged and not queued
            // again.
            SendQueue.Save();
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.Log("ParseLogWriter WWW Error: " + www.error);
            }
        }
    }

    private IEnumerator LoadConfiguration()
    {
        using (WWW www = this.parseClient.DownloadConfig())
        {
            yield return www;

            // On a network error, empty text or a null params object the flag stays false, and
            // queued reports are never sent this session.
            if (string.IsNullOrEmpty(www.error) && !string.IsNullOrEmpty(www.text))
            {
                this.config = this.serializer.Deserialize<ParseConfigResponse>(www.text).Config;
                this.isConfigurationLoaded = this.config != null;
            }

            if (this.isConfigurationLoaded)
            {
                this.sendRate = this.config.SendRate;
                this.queueSize = this.config.QueueSize;
            }
        }
    }

    private bool CheckClientVersion()
    {
        // Sending needs an exact match of the client version string, and a missing list blocks all
        // sending.
        if (this.config.SupportedVersions != null)
        {
            return this.config.SupportedVersions.Contains(GetClientVersion());
        }

        return false;
    }

    public class ParseBugReport : ParseObject
    {
        public ParseBugReport(LogLevel logLevel, IDictionary<string, string> data)
            : base(ToClassName(logLevel), data)
        {
            this.LogLevel = logLevel;
        }

        public LogLevel LogLevel { get; private set; }

        /// <summary>
        /// Empty when the report has no condition entry.
        /// </summary>
        public string Condition => Data.ContainsKey("condition") ? Data["condition"] : string.Empty;

        public bool HasSameCondition(ParseBugReport report)
        {
            // Both conditions have the current time string removed before comparison; false when
            // either report lacks a condition.
            if (Data.ContainsKey("condition") && report.Data.ContainsKey("condition"))
            {
                string conditionProper = GetConditionWithoutTime(Data["condition"]);
                string conditionCurrent = GetConditionWithoutTime(report.Data["condition"]);

                return conditionProper == conditionCurrent;
            }

            return false;
        }

        private static string ToClassName(LogLevel logLevel)
        {
            // Error, Warning and Info become the Parse class name as their enum names; every other
            // level is filed under "Unknown".
            switch (logLevel)
            {
                case LogLevel.Error:
                case LogLevel.Warning:
                case LogLevel.Info:
                    return logLevel.ToString();
            }

            return "Unknown";
        }
    }

    private class ParseConfigResponse
    {
        /// <summary>
        /// The configuration is read from the "params" member of the downloaded JSON.
        /// </summary>
        [JsonProperty("params")]
        public ParseBugReporterConfig Config { get; set; }
    }

    private class ParseBugReporterConfig
    {
        public List<string> SupportedVersions { get; set; }

        public float SendRate { get; set; }

        public int QueueSize { get; set; }
    }
}

public class IgnoreByConditionLogFilter : IParseLogFilter
{
    private readonly string condition;

    public IgnoreByConditionLogFilter(string condition)
    {
        this.condition = condition;
    }

    public bool IsReportPasses(ParseLogWriter.ParseBugReport report)
    {
        // Rejects any report whose condition contains the given text, compared case-sensitively.
        return ! report.Condition.Contains(condition);
    }
}

public class LogLevelFilter : IParseLogFilter
{
    public LogLevelFilter(LogLevel currentLogLevel)
    {
        this.LogLevel = currentLogLevel;
    }

    public LogLevel LogLevel { get; set; }

    public bool IsReportPasses(ParseLogWriter.ParseBugReport report)
    {
        // Passes reports that IsGreaterThenOrEqual judges at or above the threshold, which
        // SetLogLevel can change while running.
        return report.LogLevel.IsGreaterThenOrEqual(this.LogLevel);
    }
}
