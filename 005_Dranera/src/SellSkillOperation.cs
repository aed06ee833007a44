using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Sells the skill in a slot with a POST.
/// </summary>
public sealed class SellSkillOperation : SkillOperation {
    public SellSkillOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.POST;
    }
}
