namespace Dranera.Unity.Common.Networking.Rest
{
    /// <summary>
    /// Sends operations over HTTP and hands each answer back to its operation.
    /// </summary>
    public interface IRestClient
    {
        void SendRequest(IBaseOperation operation);

        /// <summary>
        /// Sends an operation that was already sent once, for example after its connection was
        /// lost.
        /// </summary>
        void ForceSendRequest(IBaseOperation operation);
    }
}
