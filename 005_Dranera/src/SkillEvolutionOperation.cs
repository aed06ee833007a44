using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Evolves the skill in a slot to its next grade at once with a POST, paid in money.
/// </summary>
public sealed class SkillEvolutionOperation : SkillOperation {
    public SkillEvolutionOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.POST;
    }
}
