/*
 * Performs an authorized PUT whose successful reply is read as ResponseOk<PlayerBattleDTO>. The
 * constructor adds ActionLogParametersConverter to the base serializer so that action-log
 * parameters inside the battle data can be parsed. GetSucceededArgs then maps the DTO into
 * BattleData and, from its Player member, PlayerProfileData. It returns both in
 * BattleLogReceivedEventArgs after logging both army names and the battle result.
 */
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;
using Newtonsoft.Json;
using System;

public sealed class ContinueFarmMissionOperation : AuthorizedOperation<BattleLogReceivedEventArgs>
{
    public ContinueFarmMissionOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url) : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
    {
        // Throws InvalidCastException when the base Serializer is not a JSONSerializer.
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
        // This cast only works because GetResponseOkObjectType returns exactly this generic type.
        var responseOkOfT = (ResponseOk<PlayerBattleDTO>)responseOk;
        var playerBattleDTO = responseOkOfT.Content;

        BattleData battleData = EntitiesDtoMapper.ToBattleData(playerBattleDTO);
        PlayerProfileData playerData = EntitiesDtoMapper.ToEntity(playerBattleDTO.Player);

        Logger.Log(string.Format("Process continue farm operation response. PlayerName: {0}; OpponentName: {1}; BattleResult: {2}.",
                                battleData.PlayerArmyName, battleData.OpponentArmyName, battleData.BattleResult), LogTag.NETWORKING);

        return new BattleLogReceivedEventArgs(battleData, playerData);
    }
}
