/*
 * Fetches the player's notifications with an authorized GET and keeps only the uncollected
 * friend-help and ladder-result ones as inbox messages. The constructor switches the JSON
 * serializer to read type names, so each notification is built as its own NotificationDTO subtype.
 * GetSucceededArgs then picks the two subtypes with OfType, drops the collected ones and maps each
 * to its inbox item data. Other notification types are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.PocketTroopers.Networking.Data.Responses;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;
using Newtonsoft.Json;

/// <summary>
/// Fetches the player's notifications with a GET. They come as NotificationDTO subtypes named by
/// "$type"; the uncollected friend-help and ladder-result ones become inbox messages, the others
/// are not inbox messages.
/// </summary>
public sealed class GetInboxMessagesOperation : AuthorizedOperation<InboxMessagesReceivedEventArgs> {
    /// <summary>
    /// Auto type-name handling makes Json.NET honour each entry's "$type", which the OfType filters
    /// depend on. The cast requires Serializer to be a JSONSerializer.
    /// </summary>
    public GetInboxMessagesOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        ((JSONSerializer)Serializer).Settings.TypeNameHandling = TypeNameHandling.Auto;
        RestRequestType = RequestType.GET;
    }

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<NotificationDTO[]>);
    }

    protected override InboxMessagesReceivedEventArgs GetSucceededArgs(ResponseOk responseOk) {
        NotificationDTO[] notifications = ((ResponseOk<NotificationDTO[]>)responseOk).Content;
        Logger.Log($"Process GET INBOX MESSAGES operation response. Notifications Count {notifications.Length}.", "NETWORKING");

        // Friend-help messages come first, then ladder results, each in the server's order. For
        // example, notifications [ladder, help, collected help] give [help, ladder].
        var messages = new List<InboxItemData>();
        foreach (var friendHelp in notifications.OfType<FriendSoldierHelpNotificationDTO>().Where(n => !n.IsCollected)) {
            messages.Add(new FriendHelpInboxItemData(friendHelp.Id, friendHelp.ConsumerGameRating, friendHelp.SkillPointsReward, friendHelp.ConsumerVkId));
        }

        foreach (var ladderResult in notifications.OfType<LadderResultNotificationDTO>().Where(n => !n.IsCollected)) {
            messages.Add(new LadderResultInboxItemData(ladderResult.Id, ladderResult.LadderName, ladderResult.LadderLevel, ladderResult.LadderPosition, ladderResult.LadderReward, ladderResult.LadderFinishedAt));
        }

        return new InboxMessagesReceivedEventArgs(messages.ToArray());
    }
}
