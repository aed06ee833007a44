/*
 * Sends a PUT with no body to the URL given to the constructor. On success, it takes the balance
 * and skill points from the reply DTO and passes them on as PlayerResourcesEventArgs.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Collects the reward of a VIP campaign stage with a PUT; the player's resources after it come
/// back as PlayerResourcesEventArgs.
/// </summary>
public sealed class CollectVipCampaignRewardOperation : AuthorizedOperation<PlayerResourcesEventArgs> {
    public CollectVipCampaignRewardOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        // No Body is assigned, so the request carries only the URL passed to the constructor.
        RestRequestType = RequestType.PUT;
    }

    protected override Type GetResponseOkObjectType() {
        // This type must match the cast in GetSucceededArgs, which expects exactly ResponseOk of
        // CollectVipCampaignRewardResponseDTO.
        return typeof(ResponseOk<CollectVipCampaignRewardResponseDTO>);
    }

    protected override PlayerResourcesEventArgs GetSucceededArgs(ResponseOk responseOk) {
        CollectVipCampaignRewardResponseDTO dto = ((ResponseOk<CollectVipCampaignRewardResponseDTO>)responseOk).Content;

        Logger.Log("Process COLLECT VIP CAMPAIGN REWARD operation response.", "NETWORKING");

        // Uses the two-argument constructor, unlike ConfirmTransactionOperation, so no soldier
        // experience value is given here.
        return new PlayerResourcesEventArgs(dto.Balance, dto.SkillPoints);
    }
}
