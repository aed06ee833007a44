/*
 * Fetches a past battle with a GET request for replay. The constructor adds
 * ActionLogParametersConverter to the serializer settings, so the battle's LogKey-keyed parameter
 * dictionaries are read by that converter. The PlayerBattleDTO in the success body is turned into
 * BattleData, and that BattleData is the success result.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;
using Newtonsoft.Json;

public sealed class ReplayBattleOperation : AuthorizedOperation<BattleData> {
    public ReplayBattleOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        ((JSONSerializer)Serializer).Settings.Converters.Add(new ActionLogParametersConverter());
        // The converter is registered before the request runs, so it applies to the response.
        RestRequestType = RequestType.GET;
    }

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<PlayerBattleDTO>);
    }

    protected override BattleData GetSucceededArgs(ResponseOk responseOk) {
        PlayerBattleDTO battleDto = ((ResponseOk<PlayerBattleDTO>)responseOk).Content;

        // This uses ToBattleData, not ToEntity. The log line below reads its army names and
        // result.
        BattleData battleData = battleDto.ToBattleData();

        Logger.Log($"Process REPLAY BATTLE operation response. PlayerName: {battleData.PlayerArmyName}; OpponentName: {battleData.OpponentArmyName}; BattleResult: {battleData.BattleResult}.", "NETWORKING");
        return battleData;
    }
}
