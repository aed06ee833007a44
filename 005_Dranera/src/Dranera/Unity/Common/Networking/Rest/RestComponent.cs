namespace Dranera.Unity.Common.Networking.Rest
{
    /// <summary>
    /// Base of the components that build operations: keeps the rest client and the failure handler
    /// that every operation built is given.
    /// </summary>
    public abstract class RestComponent
    {
        protected RestComponent(IRestClient webClient, IBaseOperationsFailureHandler operationsFailureHandler)
        {
            this.WebClient = webClient;
            this.OperationsFailureHandler = operationsFailureHandler;
        }

        protected IRestClient WebClient { get; private set; }

        protected IBaseOperationsFailureHandler OperationsFailureHandler { get; private set; }
    }
}
