/*
 * Buys an amount of one resource through an authorized PUT to the given url. The base operation
 * sends it; on success the reply is cast to a player-resources result, and its balance, skill
 * points and soldier XP become the event's arguments.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// PUT that buys an amount of one resource and returns the player's new resources.
/// </summary>
public sealed class BuyResourceOperation : AuthorizedOperation<PlayerResourcesEventArgs>
{
    public BuyResourceOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
    {
        RestRequestType = RequestType.PUT;
    }

    protected override Type GetResponseOkObjectType()
    {
        // Must stay in step with the cast in GetSucceededArgs, or that cast fails.
        return typeof(ResponseOk<PlayerResourcesDTO>);
    }

    protected override PlayerResourcesEventArgs GetSucceededArgs(ResponseOk responseOk)
    {
        var resourcesDTO = ((ResponseOk<PlayerResourcesDTO>)responseOk).Content;

        Logger.Log(string.Format("Process BUY RESOURCE operation response. Balance: {0}, Skill Points: {1}", resourcesDTO.Balance, resourcesDTO.SkillPoints), LogTag.NETWORKING);

        // Soldier XP is passed on even though the log line leaves it out.
        return new PlayerResourcesEventArgs(resourcesDTO.Balance, resourcesDTO.SkillPoints, resourcesDTO.SoldierXP);
    }
}
