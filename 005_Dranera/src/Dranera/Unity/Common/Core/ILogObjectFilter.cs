namespace Dranera.Unity.Common.Core
{
    /// <summary>
    /// True keeps the log.
    /// </summary>
    public interface ILogObjectFilter
    {
        bool IsLogPasses(LogObject logObject);
    }
}
