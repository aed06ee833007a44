/*
 * Sends each operation's request over HTTP and hands its answer back. SendRequest and
 * ForceSendRequest both start the same Send coroutine and differ only in the log line. Send builds
 * the web request from the operation's URL, method, headers and optional JSON body, then polls it
 * once per frame. An answer with any HTTP status goes to the operation's ProcessResponse. A
 * request that got no answer at all goes to HandleLostConnection, which passes it to the
 * IRestClientFailureHandler component found on this GameObject.
 */
using System.Collections;
using System.Net;
using System.Text;
using UnityEngine.Networking;

namespace Dranera.Unity.Common.Networking.Rest
{
    /// <summary>
    /// Sends operations over HTTP with the engine's web requests; a coroutine waits for each, so the
    /// operation gets its answer on the engine's main thread, on the first frame after the answer
    /// arrived. A request that gets no answer goes to the IRestClientFailureHandler on this
    /// GameObject.
    /// </summary>
    public sealed class RestClient : PersistentGenericSingleton<RestClient>, IRestClient
    {
        public void SendRequest(IBaseOperation operation)
        {
            Logger.Log(string.Format("Send {0} request to {1}.", operation.RestRequestType, operation.Url), LogTag.NETWORKING);
            this.StartCoroutine(this.Send(operation));
        }

        public void ForceSendRequest(IBaseOperation operation)
        {
            Logger.Log(string.Format("Resend {0} request to {1}.", operation.RestRequestType, operation.Url), LogTag.NETWORKING);
            this.StartCoroutine(this.Send(operation));
        }

        private IEnumerator Send(IBaseOperation operation)
        {
            // The enum names GET, POST and PUT are used directly as the HTTP method string.
            var request = new UnityWebRequest(operation.Url, operation.RestRequestType.ToString());
            foreach (var header in operation.Headers)
            {
                request.SetRequestHeader(header.Key, header.Value);
            }

            // With a null body no upload handler is set, so the request carries no body.
            if (operation.Body != null)
            {
                request.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(operation.Body)) { contentType = "application/json" };
            }

            // The buffer keeps the whole answer so its text can be read once the request is done.
            request.downloadHandler = new DownloadHandlerBuffer();
            request.SendWebRequest();
            // Polling yields one frame at a time, so ProcessResponse runs on the main thread on
            // the first frame after the request finished.
            while (!request.isDone)
            {
                yield return null;
            }

            // Only a failure to get any answer lands here; an HTTP error status such as 404 or 500
            // still goes on to ProcessResponse with its code.
            if (request.isNetworkError)
            {
                Logger.LogWarning(string.Format("No answer to {0} request to {1}. {2}", operation.RestRequestType, operation.Url, request.error), LogTag.NETWORKING);
                this.HandleLostConnection(operation);
                yield break;
            }

            Logger.Log(string.Format("Answer {0} to {1} request to {2}.", request.responseCode, operation.RestRequestType, operation.Url), LogTag.NETWORKING);
            // The engine reports the status as a long; the cast turns, for example, 200 into
            // HttpStatusCode.OK.
            operation.ProcessResponse(new RestResponse((HttpStatusCode)request.responseCode, request.downloadHandler.text));
        }

        private void HandleLostConnection(IBaseOperation operation)
        {
            // The handler is looked up on each failure, so it can be added to the GameObject after
            // start-up.
            var failureHandler = this.GetComponent<IRestClientFailureHandler>();
            if (failureHandler != null)
            {
                failureHandler.HandleLostConnection(operation);
            }
            else
            {
                // Without a handler the operation never gets ProcessResponse for this request.
                Logger.LogError(string.Format("No IRestClientFailureHandler on the rest client. The {0} request to {1} is dropped.", operation.RestRequestType, operation.Url), LogTag.NETWORKING);
            }
        }
    }
}
