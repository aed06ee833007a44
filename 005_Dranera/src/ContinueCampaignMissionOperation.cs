/*
 * Issues an authorized PUT and converts the successful reply into BattleLogReceivedEventArgs. The
 * constructor registers ActionLogParametersConverter on the base JSON serializer so the reply's
 * action-log parameters deserialize. GetResponseOkObjectType names ResponseOk<PlayerBattleDTO> as
 * the reply wrapper. GetSucceededArgs unwraps it, maps the battle and the embedded player DTO
 * through EntitiesDtoMapper, and logs the army names and result.
 */
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;
using Newtonsoft.Json;
using System;

public sealed class ContinueCampaignMissionOperation : AuthorizedOperation<BattleLogReceivedEventArgs>
{
    public ContinueCampaignMissionOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url) : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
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
        // This cast matches the type returned by GetResponseOkObjectType, and fails if the two
        // drift apart.
        var responseOkOfT = (ResponseOk<PlayerBattleDTO>)responseOk;
        var playerBattleDTO = responseOkOfT.Content;

        BattleData battleData = EntitiesDtoMapper.ToBattleData(playerBattleDTO);
        PlayerProfileData playerData = EntitiesDtoMapper.ToEntity(playerBattleDTO.Player);

        Logger.Log(string.Format("Process continue campaign operation response. PlayerName: {0}; OpponentName: {1}; BattleResult: {2}.",
                                battleData.PlayerArmyName, battleData.OpponentArmyName, battleData.BattleResult), LogTag.NETWORKING);

        return new BattleLogReceivedEventArgs(battleData, playerData);
    }
}
