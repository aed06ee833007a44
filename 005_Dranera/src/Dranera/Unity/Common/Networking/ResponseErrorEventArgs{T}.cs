namespace Dranera.Unity.Common.Networking
{
    /// <summary>
    /// Describes a failed request together with the reason the server gave for it.
    /// </summary>
    /// <typeparam name="T">The type of the reason.</typeparam>
    public class ResponseErrorEventArgs<T> : ResponseErrorEventArgs
    {
        public ResponseErrorEventArgs(ResponseErrorType errorType, T apiFailureReason, string message)
            : base(errorType, message)
        {
            this.ApiFailureReason = apiFailureReason;
        }

        public T ApiFailureReason { get; private set; }
    }
}
