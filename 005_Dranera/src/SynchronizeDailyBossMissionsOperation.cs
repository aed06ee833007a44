/*
 * Sends a GET set up in the constructor. On success, the DTO is handed to the storage given at
 * construction and EventArgs.Empty is returned. Listeners learn only that the call succeeded and
 * must read the storage for the bosses.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Fetches the daily bosses with a GET and stores them in the daily boss summary storage.
/// </summary>
public sealed class SynchronizeDailyBossMissionsOperation : AuthorizedOperation<EventArgs> {
    /// <summary>
    /// The storage comes from whoever builds the operation, so the fetched data lands in that
    /// shared instance.
    /// </summary>
    private readonly DailyBossSummaryStorage dailyBossSummaryStorage;

    public SynchronizeDailyBossMissionsOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url, DailyBossSummaryStorage dailyBossSummaryStorage)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        this.dailyBossSummaryStorage = dailyBossSummaryStorage;
        RestRequestType = RequestType.GET;
    }

    protected override Type GetResponseOkObjectType() {
        // GetSucceededArgs casts to this same type, so changing one without the other breaks the
        // cast.
        return typeof(ResponseOk<DailyBossProgressDTO>);
    }

    protected override EventArgs GetSucceededArgs(ResponseOk responseOk) {
        DailyBossProgressDTO dto = ((ResponseOk<DailyBossProgressDTO>)responseOk).Content;

        Logger.Log("Process SYNCHRONIZE DAILY BOSS MISSIONS operation response.", "NETWORKING");
        // The DTO is stored before success is returned, so by the time listeners hear of success
        // the storage already holds the new bosses.
        dailyBossSummaryStorage.StoreConfiguration(dto);

        return EventArgs.Empty;
    }
}
