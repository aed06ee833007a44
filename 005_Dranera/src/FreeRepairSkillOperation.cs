/*
 * Sets up a sealed skill operation that sends its request as a GET. All constructor arguments are
 * passed unchanged to the base constructor.
 */
using Dranera.Unity.Common.Networking.Rest;

public sealed class FreeRepairSkillOperation : SkillOperation
{
	public FreeRepairSkillOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url) : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
	{
		base.RestRequestType = RequestType.GET;
	}
}
