namespace Dranera.Unity.Common.Core
{
    /// <summary>
    /// How serious a log is, from the least to the most.
    /// </summary>
    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error
    }
}
