/*
 * Sends a POST through AuthorizedOperation. When the reply succeeds, it is cast to
 * ResponseOk<SupplyChestsResponseDTO>, the new balance and skill points are logged, and the
 * balance, skill points and soldier XP are handed on as ChestSuppliedEventArgs.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// POST that has a chest provider supply its chests and returns the player's new resources.
/// </summary>
public sealed class SupplyChestsOperation : AuthorizedOperation<ChestSuppliedEventArgs>
{
    public SupplyChestsOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
    {
        RestRequestType = RequestType.POST;
    }

    protected override Type GetResponseOkObjectType()
    {
        // GetSucceededArgs casts the reply to exactly this type, so the two must be changed
        // together.
        return typeof(ResponseOk<SupplyChestsResponseDTO>);
    }

    protected override ChestSuppliedEventArgs GetSucceededArgs(ResponseOk responseOk)
    {
        var responseDTO = ((ResponseOk<SupplyChestsResponseDTO>)responseOk).Content;

        Logger.Log(string.Format("Process SUPPLY CHESTS operation response. Balance: {0}, Skill Points: {1}", responseDTO.Balance, responseDTO.SkillPoints), LogTag.NETWORKING);

        // Soldier XP is passed on to listeners here but is not written to the log above.
        return new ChestSuppliedEventArgs(responseDTO.Balance, responseDTO.SkillPoints, responseDTO.SoldierXP);
    }
}
