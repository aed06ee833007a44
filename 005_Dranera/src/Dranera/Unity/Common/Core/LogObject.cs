using System;

namespace Dranera.Unity.Common.Core
{
    /// <summary>
    /// One log as the Logger hands it to its writers. It has setters so that it can be stored as
    /// JSON and read back.
    /// </summary>
    public sealed class LogObject
    {
        public LogLevel Level { get; set; }

        public string Tag { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// The version of the client that wrote the log.
        /// </summary>
        public string ClientVersion { get; set; }

        public DateTime Time { get; set; }
    }
}
