/*
 * Issues an authorized GET and converts the successful reply, read as
 * ResponseOk<PlayerResourcesDTO>, into PlayerResourcesEventArgs. Unlike the battle operations, it
 * registers no extra JSON converter. GetSucceededArgs casts to the type named by
 * GetResponseOkObjectType and keeps only two values from the DTO.
 */
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;
using System;

public class GetPlayerResourcesOperation : AuthorizedOperation<PlayerResourcesEventArgs>
{
    public GetPlayerResourcesOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url) : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
    {
        RestRequestType = RequestType.GET;
    }

    protected override Type GetResponseOkObjectType()
    {
        return typeof(ResponseOk<PlayerResourcesDTO>);
    }

    protected override PlayerResourcesEventArgs GetSucceededArgs(ResponseOk responseOk)
    {
        // This cast fails if GetResponseOkObjectType is changed to return a different type.
        var responseOkOfT = (ResponseOk<PlayerResourcesDTO>)responseOk;
        var playerResourcesDTO = responseOkOfT.Content;

        Logger.Log(string.Format("Process GET PLAYER RESOURCES operation response."), LogTag.NETWORKING);

        // Only Balance and SkillPoints reach listeners, and any other DTO content is dropped.
        return new PlayerResourcesEventArgs(playerResourcesDTO.Balance, playerResourcesDTO.SkillPoints);
    }
}
