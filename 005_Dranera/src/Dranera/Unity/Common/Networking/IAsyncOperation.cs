using System;

namespace Dranera.Unity.Common.Networking
{
    /// <summary>
    /// An operation that is started with Send and later reports its outcome through exactly one of
    /// its events.
    /// </summary>
    public interface IAsyncOperation<TSucceededArgs, TFailedArgs>
    {
        event Action<TSucceededArgs> Succeeded;

        event Action<TFailedArgs> Failed;

        void Send();
    }
}
