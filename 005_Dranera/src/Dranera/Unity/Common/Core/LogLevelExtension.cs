/*
 * Compares levels by their enum order, so Error is greater than Warning.
 */
namespace Dranera.Unity.Common.Core
{
    public static class LogLevelExtension
    {
        public static bool IsGreaterThenOrEqual(this LogLevel logLevel, LogLevel other)
        {
            return logLevel >= other;
        }
    }
}
