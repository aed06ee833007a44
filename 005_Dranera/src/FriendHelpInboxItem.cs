/*
 * Represents a friend-help inbox message whose reward is skill points. Applying it sends a request
 * to collect the notification, adds the reward to local resources at once and notifies the inbox
 * counter. When the server confirms, the arsenal, temporary skill storage and resources are
 * overwritten with the returned values and Applied is raised.
 */
using UnityEngine;
using Dranera.PocketTroopers.Networking.Data.Responses;
using Dranera.Unity.Common.Core;
using Dranera.PocketTroopers.Common;

public sealed class FriendHelpInboxItem : InboxItem
{
    private readonly IPlayerComponent communicationComponent;
    private readonly IHasResources resources;
    private readonly InboxMessagesCounter inboxMessagesCounter;

    public FriendHelpInboxItem(FriendHelpInboxItemData friendHelpInboxItemData,
                               IHasResources resources,
                               IPlayerComponent communicationComponent,
                               InboxMessagesCounter inboxMessagesCounter,
                               SocialNetworkUser socialNetworkUser)
        : base(friendHelpInboxItemData)
    {
        this.communicationComponent = communicationComponent;
        this.resources = resources;
        this.inboxMessagesCounter = inboxMessagesCounter;
        SocialNetworkUser = socialNetworkUser;
    }

    /// <summary>
    /// These casts hold because the constructor passes FriendHelpInboxItemData to the base.
    /// </summary>
    public int SkillPointsReward { get { return ((FriendHelpInboxItemData)ItemData).SkillPointsReward; } }

    public int GameRating { get { return ((FriendHelpInboxItemData)ItemData).FriendGameRating; } }

    public SocialNetworkUser SocialNetworkUser { get; private set; }

    public override void ApplyAction()
    {
        // Applied is raised only from the success handler, so a failed request leaves the item
        // unapplied although the local reward has already been added.
        var operation = communicationComponent.CollectInboxNotification(((FriendHelpInboxItemData)ItemData).NotificationId);
        operation.Succeeded += CommunicationComponent_CollectInboxNotificationSucceeded;
        operation.Send();

        resources.AddSkillPoints(SkillPointsReward);

        inboxMessagesCounter.TakeSocialMessage();
    }

    private void CommunicationComponent_CollectInboxNotificationSucceeded(CollectNotificationEventArgs e)
    {
        var arsenal = GameContext.Game.Player.Army.Arsenal;
        var skillStorage = GameContext.Game.Player.Army.SkillTemporaryStorage;
        
        AnalyticLogger.LogFriendHelpReward(SkillPointsReward);

        arsenal.SetArsenalData(e.ArsenalData, false);
        skillStorage.UpdateCollection(e.SkillTemporaryItems);
        resources.SetResources(e.Money, e.SkillPoints);
        
        OnApplied();
    }
}
