/*
 * Sends an authorized PUT request and turns the successful reply into a
 * BattleLogReceivedEventArgs. The constructor adds ActionLogParametersConverter to the base
 * serializer's settings so that action-log parameters in the JSON can be read.
 * GetResponseOkObjectType reports ResponseOk<PlayerBattleDTO> as the expected reply type.
 * GetSucceededArgs casts back to that type and maps the DTO into battle and player-profile
 * entities.
 */
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;
using Newtonsoft.Json;
using System;

public sealed class ContinueBossMissionOperation : AuthorizedOperation<BattleLogReceivedEventArgs>
{
    public ContinueBossMissionOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url) : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
    {
        // Throws InvalidCastException if the base Serializer is anything other than a
        // JSONSerializer.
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
        // This cast holds only while GetResponseOkObjectType returns this same type, so change the
        // two together.
        var responseOkOfT = (ResponseOk<PlayerBattleDTO>)responseOk;
        var playerBattleDTO = responseOkOfT.Content;

        BattleData battleData = EntitiesDtoMapper.ToBattleData(playerBattleDTO);
        PlayerProfileData playerData = EntitiesDtoMapper.ToEntity(playerBattleDTO.Player);

        Logger.Log(string.Format("Process continue boss mission operation response. PlayerName: {0}; OpponentName: {1}; BattleResult: {2}.",
                                battleData.PlayerArmyName, battleData.OpponentArmyName, battleData.BattleResult), LogTag.NETWORKING);

        return new BattleLogReceivedEventArgs(battleData, playerData);
    }
}
