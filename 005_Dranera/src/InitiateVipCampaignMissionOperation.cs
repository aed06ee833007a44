/*
 * Issues a POST through the AuthorizedOperation base; an OK answer's BattlePreparingStateDTO is
 * unwrapped and converted into the entity that BattlePreparingStateEventArgs carries back to the
 * caller.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Starts a VIP campaign mission with a POST and returns the converted battle-preparing state.
/// </summary>
public sealed class InitiateVipCampaignMissionOperation : AuthorizedOperation<BattlePreparingStateEventArgs> {
    public InitiateVipCampaignMissionOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.POST;
    }

    /// <summary>
    /// GetSucceededArgs casts the response to this type, so the two must change together.
    /// </summary>
    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<BattlePreparingStateDTO>);
    }

    protected override BattlePreparingStateEventArgs GetSucceededArgs(ResponseOk responseOk) {
        // The cast succeeds only for a response of the type GetResponseOkObjectType names.
        BattlePreparingStateDTO dto = ((ResponseOk<BattlePreparingStateDTO>)responseOk).Content;

        Logger.Log("Process Initiate VIP Campaign Mission operation response.", "NETWORKING");

        // ToEntity turns the transfer object into the state handed on in the args.
        return new BattlePreparingStateEventArgs(dto.ToEntity());
    }
}
