/*
 * Sends a PUT request. The success body is typed ResponseOk<InventoryDTO>, and its inventory is
 * converted to InventoryData and wrapped in CollectCampaignStageRewardEventArgs.
 */
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

public class CollectCampaignStageRewardOperation : AuthorizedOperation<CollectCampaignStageRewardEventArgs> {
    public CollectCampaignStageRewardOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.PUT;
    }

    /// <summary>
    /// GetSucceededArgs casts to this same type, so the two must be changed together.
    /// </summary>
    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<InventoryDTO>);
    }

    protected override CollectCampaignStageRewardEventArgs GetSucceededArgs(ResponseOk responseOk) {
        ResponseOk<InventoryDTO> inventoryResponseOk = (ResponseOk<InventoryDTO>)responseOk;

        InventoryDTO dto = inventoryResponseOk.Content;
        // The DTO is turned into an InventoryData entity, so listeners get entity data instead of
        // the transfer object.
        InventoryData entity = dto.ToEntity();
        return new CollectCampaignStageRewardEventArgs(entity);
    }
}
