/*
 * Sends an authorized PUT and converts the successful reply into BattleLogReceivedEventArgs. The
 * constructor registers ActionLogParametersConverter with the base JSON serializer so action-log
 * parameters in the battle reply deserialize. GetResponseOkObjectType tells the base to expect
 * ResponseOk<PlayerBattleDTO>. GetSucceededArgs casts to that type, maps the battle and player via
 * EntitiesDtoMapper, and logs the army names and result.
 */
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;
using Newtonsoft.Json;
using System;

public class ContinueVipMissionOperation : AuthorizedOperation<BattleLogReceivedEventArgs>
{
    public ContinueVipMissionOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url) : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
    {
        // Throws InvalidCastException unless the base Serializer is a JSONSerializer.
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
        // This cast holds only while GetResponseOkObjectType returns this exact type.
        var responseOkOfT = (ResponseOk<PlayerBattleDTO>)responseOk;
        var playerBattleDTO = responseOkOfT.Content;

        BattleData battleData = EntitiesDtoMapper.ToBattleData(playerBattleDTO);
        PlayerProfileData playerData = EntitiesDtoMapper.ToEntity(playerBattleDTO.Player);

        Logger.Log(string.Format("Process continue VIP daily mission operation response. PlayerName: {0}; OpponentName: {1}; BattleResult: {2}.",
                                battleData.PlayerArmyName, battleData.OpponentArmyName, battleData.BattleResult), LogTag.NETWORKING);

        return new BattleLogReceivedEventArgs(battleData, playerData);
    }
}
