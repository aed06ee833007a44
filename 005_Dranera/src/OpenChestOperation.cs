/*
 * Opens one chest of a quality with a POST request and reports the outcome.
 * GetResponseOkObjectType names the type that GetSucceededArgs casts the response to, so the two
 * must name the same DTO or the cast throws. The response's balance and skill points are only
 * logged.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// POST that opens one of the player's chests of a quality; the server grants its rewards.
/// </summary>
public sealed class OpenChestOperation : AuthorizedOperation<CollectRewardOperationEventArgs>
{
    public OpenChestOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
    {
        RestRequestType = RequestType.POST;
    }

    protected override Type GetResponseOkObjectType()
    {
        return typeof(ResponseOk<CollectRewardOperationDTO>);
    }

    protected override CollectRewardOperationEventArgs GetSucceededArgs(ResponseOk responseOk)
    {
        var responseDTO = ((ResponseOk<CollectRewardOperationDTO>)responseOk).Content;

        Logger.Log(string.Format("Process OPEN CHEST operation response. Balance: {0}, Skill Points: {1}", responseDTO.Balance, responseDTO.SkillPoints), LogTag.NETWORKING);

        // The arguments are built with no values, so the balance and skill points reach only the
        // log line above.
        return new CollectRewardOperationEventArgs();
    }
}
