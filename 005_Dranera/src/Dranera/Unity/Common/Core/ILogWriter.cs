namespace Dranera.Unity.Common.Core
{
    /// <summary>
    /// Marks a writer of the client's logs. How a writer takes logs is told by its other
    /// interfaces: an IRemoteLogWriter is given every log by the Logger.
    /// </summary>
    public interface ILogWriter
    {
    }
}
