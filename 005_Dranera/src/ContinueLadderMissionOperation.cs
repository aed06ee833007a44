/*
 * Sends an authorized PUT and builds BattleLogReceivedEventArgs from the successful reply. In the
 * constructor, ActionLogParametersConverter is added to the base JSON serializer so action-log
 * parameters can be deserialized. GetResponseOkObjectType declares ResponseOk<PlayerBattleDTO> as
 * the reply type. GetSucceededArgs casts to it, maps battle and player entities with
 * EntitiesDtoMapper, and logs the armies and outcome.
 */
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;
using Newtonsoft.Json;
using System;

public sealed class ContinueLadderMissionOperation : AuthorizedOperation<BattleLogReceivedEventArgs>
{
    public ContinueLadderMissionOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url) : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
    {
        // If the base Serializer is not a JSONSerializer, this throws InvalidCastException.
        var serializer = (JSONSerializer)Serializer;
        serializer.Settings.Converters.Add(new ActionLogParametersConverter());
        RestRequestType = RequestType.PUT;
    }

    protected override Type GetResponseOkObjectType()
    {
        return typeof(ResponseOk<PlayerBattleDTO>);
    }

    protected override BattleLogReceivedEventArgs GetSucceededArgs(ResponseOk responseOk)
    {
        // This cast relies on GetResponseOkObjectType returning this same type, so keep the two in
        // step.
        var responseOkOfT = (ResponseOk<PlayerBattleDTO>)responseOk;
        var playerBattleDTO = responseOkOfT.Content;

        BattleData battleData = EntitiesDtoMapper.ToBattleData(playerBattleDTO);
        PlayerProfileData playerData = EntitiesDtoMapper.ToEntity(playerBattleDTO.Player);

        Logger.Log(string.Format("Process continue ladder mission operation response. PlayerName: {0}; OpponentName: {1}; BattleResult: {2}.",
                                battleData.PlayerArmyName, battleData.OpponentArmyName, battleData.BattleResult), LogTag.NETWORKING);

        return new BattleLogReceivedEventArgs(battleData, playerData);
    }
}
