using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Dranera.Unity.Common.Networking.Rest
{
    /// <summary>
    /// Sends operations over HTTP. The request runs on a worker thread; a coroutine waits for it,
    /// so the operation gets its answer on the engine's main thread, on the first frame after the
    /// answer arrived. A request that gets no answer goes to the IRestClientFailureHandler on this
    /// GameObject.
    /// </summary>
    public sealed class RestClient : PersistentGenericSingleton<RestClient>, IRestClient
    {
        private static readonly HttpClient HttpClient = new HttpClient();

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

        private static async Task<RestResponse> SendAsync(RequestType requestType, string url, IDictionary<string, string> headers, string body)
        {
            using (var request = new HttpRequestMessage(new HttpMethod(requestType.ToString()), url))
            {
                foreach (var header in headers)
                {
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }

                if (body != null)
                {
                    request.Content = new StringContent(body, Encoding.UTF8, "application/json");
                }

                using (var response = await HttpClient.SendAsync(request).ConfigureAwait(false))
                {
                    string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    return new RestResponse(response.StatusCode, text);
                }
            }
        }

        private IEnumerator Send(IBaseOperation operation)
        {
            // The request is read here, on the main thread; the worker only gets copies.
            RequestType requestType = operation.RestRequestType;
            string url = operation.Url;
            var headers = new Dictionary<string, string>(operation.Headers);
            string body = operation.Body;
            var task = Task.Run(() => SendAsync(requestType, url, headers, body));

            while (!task.IsCompleted)
            {
                yield return null;
            }

            if (task.IsFaulted || task.IsCanceled)
            {
                Exception exception = task.Exception != null ? task.Exception.GetBaseException() : null;
                Logger.LogWarning(string.Format("No answer to {0} request to {1}. {2}", requestType, url, exception != null ? exception.Message : "Cancelled."), LogTag.NETWORKING);
                this.HandleLostConnection(operation);
                yield break;
            }

            RestResponse response = task.Result;
            Logger.Log(string.Format("Answer {0} to {1} request to {2}.", (int)response.StatusCode, requestType, url), LogTag.NETWORKING);
            operation.ProcessResponse(response);
        }

        private void HandleLostConnection(IBaseOperation operation)
        {
            var failureHandler = this.GetComponent<IRestClientFailureHandler>();
            if (failureHandler != null)
            {
                failureHandler.HandleLostConnection(operation);
            }
            else
            {
                Logger.LogError(string.Format("No IRestClientFailureHandler on the rest client. The {0} request to {1} is dropped.", operation.RestRequestType, operation.Url), LogTag.NETWORKING);
            }
        }
    }
}
