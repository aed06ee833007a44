/*
 * Sends an authorized POST to the given URL and, on success, turns the reply into event arguments
 * holding the new balance, skill points and soldier experience. The type returned by
 * GetResponseOkObjectType must match the cast in GetSucceededArgs, or that cast throws.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// POST that claims the reward for a watched ad and returns the player's new resources.
/// </summary>
public sealed class ApplyAdRewardOperation : AuthorizedOperation<ApplyAdRewardEventArgs>
{
    public ApplyAdRewardOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
    {
        RestRequestType = RequestType.POST;
    }

    protected override Type GetResponseOkObjectType()
    {
        return typeof(ResponseOk<ApplyAdRewardResponseDTO>);
    }

    protected override ApplyAdRewardEventArgs GetSucceededArgs(ResponseOk responseOk)
    {
        var responseDTO = ((ResponseOk<ApplyAdRewardResponseDTO>)responseOk).Content;

        // Only balance and skill points are logged; the soldier experience is passed on without
        // being logged.
        Logger.Log(string.Format("Process APPLY AD REWARD operation response. Balance: {0}, Skill Points: {1}", responseDTO.Balance, responseDTO.SkillPoints), LogTag.NETWORKING);

        return new ApplyAdRewardEventArgs(responseDTO.Balance, responseDTO.SkillPoints, responseDTO.SoldierXP);
    }
}
