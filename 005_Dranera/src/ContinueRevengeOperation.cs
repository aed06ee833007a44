/*
 * Issues an authorized PUT and turns the successful reply into BattleLogReceivedEventArgs. The
 * constructor adds ActionLogParametersConverter to the base serializer's converters so the JSON
 * action-log parameters can be read. GetResponseOkObjectType gives ResponseOk<PlayerBattleDTO> as
 * the reply type. GetSucceededArgs casts back to it and maps the DTO and its Player into
 * BattleData and PlayerProfileData.
 */
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;
using Newtonsoft.Json;
using System;

public class ContinueRevengeOperation : AuthorizedOperation<BattleLogReceivedEventArgs>
{
    public ContinueRevengeOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url) : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
    {
        // Throws InvalidCastException for any base Serializer that is not a JSONSerializer.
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
        // This cast must agree with the type named in GetResponseOkObjectType or it throws.
        var responseOkOfT = (ResponseOk<PlayerBattleDTO>)responseOk;
        var playerBattleDTO = responseOkOfT.Content;

        BattleData battleData = EntitiesDtoMapper.ToBattleData(playerBattleDTO);
        PlayerProfileData playerData = EntitiesDtoMapper.ToEntity(playerBattleDTO.Player);

        Logger.Log(string.Format("Process continue campaign operation response. PlayerName: {0}; OpponentName: {1}; BattleResult: {2}.",
                                battleData.PlayerArmyName, battleData.OpponentArmyName, battleData.BattleResult), LogTag.NETWORKING);

        return new BattleLogReceivedEventArgs(battleData, playerData);
    }
}
