/*
 * Sets up a soldier operation that sends its request as a POST. The client, failure handler,
 * offers handler and URL are passed straight to the base constructor.
 */
using Dranera.Unity.Common.Networking.Rest;

public class SynchronizeSoldierTrainingOperation : SoldierOperation
{
	public SynchronizeSoldierTrainingOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url) : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
	{
		base.RestRequestType = RequestType.POST;
	}
}
