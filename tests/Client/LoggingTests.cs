/*
 * Tests that the client's log lines reach a local log file and a remote log endpoint at the levels
 * each allows, that a warning is posted as a bug report, and that a purchase writes an analytics
 * line. Each test boots a GameSession, drives it with RunUntil until the expected output shows up,
 * then reads log.txt through ReadLogFile. RemoteLogService runs an HttpListener on a free loopback
 * port and points the shared app configuration's two remote URLs at it until Dispose. The using
 * blocks create it before the GameSession and dispose it after. A test that changes the shared
 * DebugConfiguration puts the old level back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Core;
using Host;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

public class LoggingTests
{
    [Fact]
    public void LogLinesReachTheLogFileAndFromInfoUpTheRemoteLog()
    {
        // The remote service is built first, so the configuration URLs already point at the
        // loopback listener when Boot runs; the nested usings dispose it last.
        using (var remote = new RemoteLogService())
        using (var session = new GameSession())
        {
            session.Boot();
            // The wait ends on a remote message about communication with the server, and the
            // assertions then check earlier lines in both sinks.
            session.RunUntil(() => remote.Logs.Any(log => log.Message.StartsWith("Communication with the server")), "the remote log");

            string logFile = ReadLogFile();
            // File lines carry a bracketed group prefix before the message, while the remote
            // entry's Message starts without it, as the StartsWith check two lines down shows.
            Assert.Contains("[UNGROUPED] Game created. Version: 1.0.0", logFile);
            Assert.Contains("[UI] Loading screen shown", logFile);
            Assert.Contains(remote.Logs, log => log.Message.StartsWith("Game created.") && log.ClientVersion == "1.0.0");
            // No remote entry may be at Debug level, so the remote sink takes nothing below the
            // levels the test name allows.
            Assert.DoesNotContain(remote.Logs, log => log.Level == LogLevel.Debug);
        }
    }

    [Fact]
    public void AtTheMinimalLevelTheLogFileKeepsWarningsButNoPlainLines()
    {
        // DebugConfiguration.Instance is shared across tests, so the old file level is saved here
        // and restored in finally even when an assertion fails.
        var configuration = DebugConfiguration.Instance;
        var level = configuration.LogFileLevel;
        configuration.LogFileLevel = DebugLevel.Minimal;
        try
        {
            using (var session = new GameSession())
            {
                session.Boot();
                var player = new HostPlayer("unused");
                // Step is called once per frame to move the boot flow on; the wait ends once an
                // AuthorizationView exists in the scene.
                session.RunUntil(() => { player.Step(); return UnityEngine.Object.FindObjectOfType(typeof(AuthorizationView)) != null; }, "the registration scene");

                string logFile = ReadLogFile();
                // At Minimal the API error still lands in the file as a warning, written as a
                // "Warning:" line followed by the tagged line.
                Assert.Contains("Warning:\n[NETWORKING] API error PlayerNotFound", logFile);
                // The info-level "Game created" line is filtered out at this level.
                Assert.DoesNotContain("Game created", logFile);
            }
        }
        finally
        {
            configuration.LogFileLevel = level;
        }
    }

    [Fact]
    public void AWarningIsSentToParseAsABugReportWithItsLogLine()
    {
        using (var remote = new RemoteLogService())
        using (var session = new GameSession())
        {
            // The login URL is read before the server is disposed, so the client's POST to it gets
            // no answer and the resulting warning becomes the report.
            string loginUrl = session.Server.Url + "/api/account/device/login";
            session.Server.Dispose();
            session.Boot();
            var player = new HostPlayer("unused");
            // Reports are matched by condition text containing the login URL rather than by taking
            // the first report received.
            session.RunUntil(() => { player.Step(); return remote.Reports.Any(report => report.Data["condition"].Contains(loginUrl)); }, "the bug report");

            var sent = remote.Reports.First(report => report.Data["condition"].Contains(loginUrl));
            // The class name comes from the path after /parse/classes/, so it is the class the
            // client posted the report to.
            Assert.Equal("Warning", sent.ClassName);
            Assert.StartsWith("[NETWORKING] No answer to POST request to " + loginUrl, sent.Data["condition"]);
            Assert.Contains("RestClient", sent.Data["stackTrace"]);
            Assert.Equal("1.0.0", sent.Data["clientVersion"]);
            Assert.Equal(DeviceIdentity.GetDeviceId(), sent.Data["deviceUid"]);
            // The failed login happens while the client is still in the Start scene.
            Assert.Equal("Start", sent.Data["scene"]);
        }
    }

    [Fact]
    public void ASkillPointsPurchaseReportsTheGoldSpentToTheAnalytics()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var gold = session.Game.Player.Money.Real;
            var skillPoints = session.Game.Player.SkillPoints;

            // Buying 500 skill points through the shop product spends real money, the "gold" read
            // just above.
            session.Game.Shop.GetResourceAqcuiringProduct(PlayerResourceType.SkillPoints, 500).Acquire();
            session.RunUntil(() => session.Game.Player.SkillPoints > skillPoints, "the skill points bought");

            Assert.True(session.Game.Player.Money.Real < gold);
            // The expected amount is the drop in real money; for example 1000 before and 900 after
            // gives "Amount=100 ", and the trailing space stops it matching a longer number such
            // as 1000.
            Assert.Contains("[ANALYTICS] CoinsSink: Reason=Generator, Amount=" + (gold - session.Game.Player.Money.Real) + " ", ReadLogFile());
        }
    }

    /// <summary>
    /// Reads the whole file on every call, so each call sees the lines written up to then.
    /// </summary>
    private static string ReadLogFile()
    {
        return File.ReadAllText(Path.Combine(Application.persistentDataPath, "log.txt"));
    }

    /// <summary>
    /// The Parse and Logmatic services on a loopback port while a test runs; the app configuration's URLs point
    /// at it. Parse's config lets the client's version send a report every tenth of a second.
    /// </summary>
    private sealed class RemoteLogService : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// The shared app configuration whose two remote URLs are swapped for loopback ones in the
        /// constructor and put back in Dispose.
        /// </summary>
        private readonly AppConfiguration configuration = ConfigurationManager<AppConfiguration>.Configuration;
        /// <summary>
        /// The original URLs, kept for Dispose.
        /// </summary>
        private readonly string parseServerUrl;
        private readonly string logmaticUrl;
        /// <summary>
        /// Both lists are written by the listener thread and read by the test thread, so every
        /// access locks the list itself.
        /// </summary>
        private readonly List<LogObject> logs = new List<LogObject>();
        private readonly List<(string ClassName, Dictionary<string, string> Data)> reports = new List<(string, Dictionary<string, string>)>();

        public RemoteLogService()
        {
            // A TcpListener on port 0 is given a free loopback port by the OS; it is stopped again
            // so the HttpListener can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add(url + "/");
            listener.Start();
            // GetContext blocks, so requests are served on a background thread that does not keep
            // the process alive.
            new Thread(Listen) { IsBackground = true }.Start();

            parseServerUrl = configuration.ParseServerUrl;
            logmaticUrl = configuration.LogmaticUrl;
            configuration.ParseServerUrl = url + "/parse";
            configuration.LogmaticUrl = url + "/logmatic";
        }

        public LogObject[] Logs
        {
            // Returns a copy taken under the lock, so callers can run LINQ over it while the
            // listener keeps adding.
            get { lock (logs) { return logs.ToArray(); } }
        }

        public (string ClassName, Dictionary<string, string> Data)[] Reports
        {
            get { lock (reports) { return reports.ToArray(); } }
        }

        public void Dispose()
        {
            configuration.ParseServerUrl = parseServerUrl;
            configuration.LogmaticUrl = logmaticUrl;
            // Closing the listener makes the pending GetContext throw, which ends the Listen loop.
            listener.Close();
        }

        /// <summary>
        /// Serves one request at a time: the config path gets a JSON config, class paths are
        /// recorded as reports, and every other path is read as an array of log entries. Each
        /// request is answered and closed, with "{}" unless it asked for the config.
        /// </summary>
        private void Listen()
        {
            const string classes = "/parse/classes/";
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
                {
                    // Thrown once the listener is closed; the thread then ends.
                    return;
                }

                string path = context.Request.Url.AbsolutePath;
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                string answer = "{}";
                if (path == "/parse/config")
                {
                    // Lists the configured version as supported, with a send rate of 0.1 and a
                    // queue size of 1000, inside a params object.
                    answer = JsonConvert.SerializeObject(new { @params = new { SupportedVersions = new[] { configuration.Version }, SendRate = 0.1, QueueSize = 1000 } });
                }
                else if (path.StartsWith(classes))
                {
                    // The class name is the rest of the path, so /parse/classes/Warning gives
                    // "Warning"; the body is read as a flat string-to-string map.
                    lock (reports) { reports.Add((path.Substring(classes.Length), JsonConvert.DeserializeObject<Dictionary<string, string>>(body))); }
                }
                else
                {
                    // Every other path, the log endpoint included, is expected to carry a JSON
                    // array of log entries.
                    lock (logs) { logs.AddRange(JsonConvert.DeserializeObject<LogObject[]>(body)); }
                }

                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }
    }
}
