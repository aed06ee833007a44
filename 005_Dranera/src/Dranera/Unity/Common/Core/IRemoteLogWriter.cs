namespace Dranera.Unity.Common.Core
{
    /// <summary>
    /// A writer registered with Logger.AddWriter; it is given every log as a LogObject, to keep or
    /// to send on.
    /// </summary>
    public interface IRemoteLogWriter
    {
        void WriteLog(LogObject logObject);
    }
}
