using System;

namespace Dranera.Unity.Common.Networking
{
    /// <summary>
    /// Describes a failed request: what kind of failure it was and the message that came with it.
    /// </summary>
    public class ResponseErrorEventArgs : EventArgs
    {
        public ResponseErrorEventArgs(ResponseErrorType errorType, string message)
        {
            this.ErrorType = errorType;
            this.Message = message;
        }

        public ResponseErrorType ErrorType { get; private set; }

        public string Message { get; private set; }
    }
}
