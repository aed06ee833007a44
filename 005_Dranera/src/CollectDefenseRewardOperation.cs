/*
 * Sends a PUT request. The success body is read as PlayerResourcesDTO, and its new balance, skill
 * points and soldier XP are passed on as PlayerResourcesEventArgs.
 */
using System;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

public class CollectDefenseRewardOperation : AuthorizedOperation<PlayerResourcesEventArgs> {
    public CollectDefenseRewardOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.PUT;
    }

    protected override Type GetResponseOkObjectType() {
        // GetSucceededArgs casts to this type, so changing one needs the same change in the other.
        return typeof(ResponseOk<PlayerResourcesDTO>);
    }

    protected override PlayerResourcesEventArgs GetSucceededArgs(ResponseOk responseOk) {
        PlayerResourcesDTO playerResources = ((ResponseOk<PlayerResourcesDTO>)responseOk).Content;

        Money newBalance = playerResources.Balance;
        int newSkillPoints = playerResources.SkillPoints;

        Logger.Log($"Process CollectDefenseRewardOperation response.", "NETWORKING");
        // The arguments go in the order balance, skill points, soldier XP, and all three come from
        // the same response.
        return new PlayerResourcesEventArgs(newBalance, newSkillPoints, playerResources.SoldierXP);
    }
}
