/*
 * Sends a request that starts a soldier's grade evolution and turns the successful answer into
 * EvolutionEventArgs. The HTTP method comes from the caller.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Starts a soldier's grade evolution; the reply is the evolution with its timer
/// (SoldierEvolutionDTO).
/// </summary>
public sealed class EvolutionOperation : AuthorizedOperation<EvolutionEventArgs> {
    public EvolutionOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url, RequestType requestType)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        // The request type is set after the base constructor has run.
        RestRequestType = requestType;
    }

    protected override Type GetResponseOkObjectType() {
        // The successful answer's content is expected to be a SoldierEvolutionDTO.
        return typeof(ResponseOk<SoldierEvolutionDTO>);
    }

    protected override EvolutionEventArgs GetSucceededArgs(ResponseOk responseOk) {
        // The cast relies on the answer having been read as the type returned by
        // GetResponseOkObjectType.
        var response = ((ResponseOk<SoldierEvolutionDTO>)responseOk).Content;
        Logger.Log($"Process EVOLUTION operation response. SoldierId: {response.SoldierId}", "NETWORKING");

        // Because the content is a SoldierEvolutionDTO, ToEntity returns a SoldierGradeEvolution
        // that carries the soldier's id.
        return new EvolutionEventArgs(response.ToEntity());
    }
}
