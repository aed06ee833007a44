namespace Dranera.Unity.Common.Core
{
    /// <summary>
    /// Keeps logs at or above the given level.
    /// </summary>
    public sealed class LevelLogFilter : ILogObjectFilter
    {
        private readonly LogLevel minLogLevel;

        public LevelLogFilter(LogLevel minLogLevel)
        {
            this.minLogLevel = minLogLevel;
        }

        public bool IsLogPasses(LogObject logObject)
        {
            return logObject.Level.IsGreaterThenOrEqual(this.minLogLevel);
        }
    }
}
