using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Moves a social account to the player from whichever player has it; sent and answered like a
/// connect.
/// </summary>
public sealed class RelinkSocialNetworkOperation : ConnectSocialNetworkOperation {
    public RelinkSocialNetworkOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, SocialConnectData data, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, data, url) {
    }
}
