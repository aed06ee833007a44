using System.Collections.Generic;

namespace Dranera.Unity.Common.Networking.Rest
{
    /// <summary>
    /// What a rest client needs from an operation: the request to send and a place to hand the
    /// answer to.
    /// </summary>
    public interface IBaseOperation
    {
        string Url { get; }

        RequestType RestRequestType { get; }

        IDictionary<string, string> Headers { get; }

        /// <summary>
        /// The JSON body, or null to send none.
        /// </summary>
        string Body { get; }

        /// <summary>
        /// Called on the engine's main thread with the server's answer, whatever its status.
        /// </summary>
        void ProcessResponse(RestResponse response);
    }
}
