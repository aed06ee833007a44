using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Communication;
using Dranera.Unity.Common.Networking.Rest;
using Dranera.Unity.Common.Serialization;

namespace Dranera.Unity.Common.Networking.Operations
{
    /// <summary>
    /// One request to the game's server. Send hands it to the rest client; the answer comes back
    /// on the engine's main thread. A success body is read as GetResponseOkObjectType() and raised
    /// through Succeeded. An error body is read as a ResponseError (DeserializeResponseError) and
    /// handed to ProcessApiError.
    /// </summary>
    public abstract class BasePocketTroopersOperation<TSucceededArgs> : IAsyncOperation<TSucceededArgs>, IBaseOperation
    {
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>();

        private readonly IPocketTroopsOperationsFailureHandler pocketTroopsOperationsFailureHandler;

        protected BasePocketTroopersOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, string url)
        {
            this.WebClient = webClient;
            this.OperationsFailureHandler = operationsFailureHandler;
            this.pocketTroopsOperationsFailureHandler = operationsFailureHandler;
            this.Url = url;
            this.Serializer = new JSONSerializer();
            this.RestRequestType = RequestType.GET;
        }

        public event Action<TSucceededArgs> Succeeded;

        public event Action<ResponseErrorEventArgs> Failed;

        public string Url { get; private set; }

        public RequestType RestRequestType { get; protected set; }

        public IDictionary<string, string> Headers
        {
            get { return this.headers; }
        }

        public string Body { get; protected set; }

        protected IRestClient WebClient { get; private set; }

        protected IBaseOperationsFailureHandler OperationsFailureHandler { get; private set; }

        /// <summary>
        /// A JSONSerializer of this operation's own; it writes the body and reads the answer.
        /// </summary>
        protected IDataSerializer Serializer { get; private set; }

        public void Send()
        {
            this.WebClient.SendRequest(this);
        }

        public void ProcessResponse(RestResponse response)
        {
            int statusCode = (int)response.StatusCode;
            if (statusCode >= 200 && statusCode < 300)
            {
                object responseOk = this.DeserializeResponseOk(response.Text);
                this.OnSucceeded(this.ProcessResponseOk(responseOk));
            }
            else
            {
                this.ProcessResponseError(new ResponseErrorHandleResult(response));
            }
        }

        protected void AddHeader(string name, string value)
        {
            this.headers[name] = value;
        }

        protected virtual Type GetResponseOkObjectType()
        {
            return typeof(ResponseOk);
        }

        protected virtual object DeserializeResponseOk(string responseString)
        {
            return this.Serializer.Deserialize(responseString, this.GetResponseOkObjectType());
        }

        /// <summary>
        /// An operation whose errors carry more than ResponseError reads them as the subtype here.
        /// </summary>
        protected virtual object DeserializeResponseError(string responseString)
        {
            return this.Serializer.Deserialize<ResponseError>(responseString);
        }

        protected abstract TSucceededArgs GetSucceededArgs(ResponseOk responseOk);

        protected virtual ResponseErrorEventArgs GetFailedArgs(ResponseError responseError, ResponseErrorType errorType)
        {
            return new ResponseErrorEventArgs(errorType, responseError.Message);
        }

        protected virtual TSucceededArgs ProcessResponseOk(object response)
        {
            return this.GetSucceededArgs((ResponseOk)response);
        }

        /// <summary>
        /// An error status without a ResponseError in its body fails as an HttpError.
        /// </summary>
        protected virtual void ProcessResponseError(ResponseErrorHandleResult errorHandleResult)
        {
            var responseError = (ResponseError)this.DeserializeResponseError(errorHandleResult.Response.Text);
            if (responseError == null)
            {
                string message = string.Format("HTTP error {0} from {1}.", (int)errorHandleResult.Response.StatusCode, this.Url);
                Logger.LogWarning(message, LogTag.NETWORKING);
                this.Fail(new ResponseErrorEventArgs(ResponseErrorType.HttpError, message));
                return;
            }

            this.ProcessApiError(responseError);
        }

        /// <summary>
        /// A new client version goes to the failure handler. Any other error is raised through
        /// Failed when someone listens to it, and goes to the failure handler as unknown otherwise.
        /// </summary>
        protected virtual void ProcessApiError(ResponseError responseError)
        {
            Logger.LogWarning(string.Format("API error {0} from {1}: {2}", responseError.Code, this.Url, responseError.Message), LogTag.NETWORKING);
            if (responseError.Code == ApiErrorCode.InvalidClientVersion)
            {
                this.pocketTroopsOperationsFailureHandler.HandleNewClientVersionIsAvailable();
                return;
            }

            this.Fail(this.GetFailedArgs(responseError, ResponseErrorType.ApiError));
        }

        private void Fail(ResponseErrorEventArgs args)
        {
            var handler = this.Failed;
            if (handler != null)
            {
                handler(args);
            }
            else
            {
                this.pocketTroopsOperationsFailureHandler.HandleUnkownApiError();
            }
        }

        private void OnSucceeded(TSucceededArgs args)
        {
            var handler = this.Succeeded;
            if (handler != null)
            {
                handler(args);
            }
        }
    }
}
