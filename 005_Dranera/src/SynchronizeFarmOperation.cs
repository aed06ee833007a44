/*
 * Sends a GET. On success, the DTO is put into the farm storage given at construction, and the
 * storage's entity comes back wrapped in SynchronizeFarmEventArgs. The declared result type is
 * plain EventArgs, so listeners must cast to reach the missions.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Fetches the farm missions with a GET and stores them in the farm summary storage; the stored
/// missions come back as SynchronizeFarmEventArgs.
/// </summary>
public sealed class SynchronizeFarmOperation : AuthorizedOperation<EventArgs> {
    private readonly FarmSummaryStorage farmSummaryStorage;

    public SynchronizeFarmOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url, FarmSummaryStorage farmSummaryStorage)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        this.farmSummaryStorage = farmSummaryStorage;
        RestRequestType = RequestType.GET;
    }

    protected override Type GetResponseOkObjectType() {
        // Must stay paired with the cast in GetSucceededArgs, which expects exactly this reply
        // type.
        return typeof(ResponseOk<FarmProgressDTO>);
    }

    protected override EventArgs GetSucceededArgs(ResponseOk responseOk) {
        FarmProgressDTO dto = ((ResponseOk<FarmProgressDTO>)responseOk).Content;

        Logger.Log("Process SYNCHRONIZE FARM operation response.", "NETWORKING");
        farmSummaryStorage.StoreConfiguration(dto);

        // Entity is read only after StoreConfiguration, so the args carry what the storage holds
        // once the new DTO is in, not the DTO itself.
        return new SynchronizeFarmEventArgs(farmSummaryStorage.Entity);
    }
}
