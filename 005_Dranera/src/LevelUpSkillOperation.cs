using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Raises the level of the skill in a slot with a POST, paid in skill points.
/// </summary>
public sealed class LevelUpSkillOperation : SkillOperation {
    public LevelUpSkillOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.POST;
    }
}
