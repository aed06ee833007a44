namespace Dranera.Unity.Common.Networking.Rest
{
    /// <summary>
    /// An answer whose status is not a success, handed to the operation's error processing.
    /// </summary>
    public sealed class ResponseErrorHandleResult
    {
        public ResponseErrorHandleResult(RestResponse response)
        {
            this.Response = response;
        }

        public RestResponse Response { get; private set; }
    }
}
