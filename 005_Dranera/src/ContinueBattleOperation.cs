/*
 * Sends the default targets for the next wave as a PUT and turns the reply into the fought battle
 * plus the player's profile after it. The constructor adds ActionLogParametersConverter to the
 * serializer and serializes the body once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Fights the next wave of the current battle with a PUT. The body carries the default targets
/// as soldier id pairs; the reply is the fought battle with the player's profile after it.
/// </summary>
public sealed class ContinueBattleOperation : AuthorizedOperation<BattleLogReceivedEventArgs> {
    /// <summary>
    /// Assumes Serializer is a JSONSerializer, since the cast throws otherwise. The converter stays
    /// in those settings for every later use by this operation.
    /// </summary>
    public ContinueBattleOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url, IEnumerable<KeyValuePair<SoldierIdentity, SoldierIdentity>> defaultTargets)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        ((JSONSerializer)Serializer).Settings.Converters.Add(new ActionLogParametersConverter());
        RestRequestType = RequestType.PUT;

        // Each pair of identities becomes its two ids; for example, ids 3 and 7 give (3, 7), and
        // an empty sequence gives an empty list. ToList copies the pairs now.
        var request = new ContinueBattleRequestDTO {
            DefaultTargets = defaultTargets.Select(pair => new KeyValuePair<int, int>(pair.Key.Id, pair.Value.Id)).ToList()
        };
        Body = Serializer.Serialize(request);
    }

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<PlayerBattleDTO>);
    }

    protected override BattleLogReceivedEventArgs GetSucceededArgs(ResponseOk responseOk) {
        PlayerBattleDTO playerBattleDTO = ((ResponseOk<PlayerBattleDTO>)responseOk).Content;

        BattleData battleData = playerBattleDTO.ToBattleData();
        // The profile is built from the nested Player DTO, so the battle and the profile arrive in
        // one reply.
        PlayerProfileData profileData = playerBattleDTO.Player.ToEntity();

        Logger.Log($"Process CONTINUE BATTLE operation response. PlayerName: {battleData.PlayerArmyName}; OpponentName: {battleData.OpponentArmyName}; BattleResult: {battleData.BattleResult}.", "NETWORKING");
        return new BattleLogReceivedEventArgs(battleData, profileData);
    }
}
