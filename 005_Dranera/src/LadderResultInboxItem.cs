/*
 * Represents a ladder result message carrying the ladder's name, level, the player's position and
 * a money and skill-point reward. ApplyAction sends a request to collect the notification, credits
 * the reward locally and notifies the ladder message counter. On success, the arsenal, temporary
 * skill storage and resources are replaced with the server's values and Applied is raised. Applied
 * is raised only from that success handler.
 */
using Dranera.PocketTroopers.Common;
using System;
using Dranera.Unity.Common.Core;
using Dranera.PocketTroopers.Networking.Data.Responses;

public class LadderResultInboxItem : InboxItem
{
    private readonly IPlayerComponent communicationComponent;
    private readonly IHasResources resources;
    private readonly InboxMessagesCounter inboxMessagesCounter;

    public LadderResultInboxItem(LadderResultInboxItemData ladderResultInboxItemData, 
                                 IHasResources resources, 
                                 IPlayerComponent communicationComponent,
                                 InboxMessagesCounter inboxMessagesCounter)
        : base(ladderResultInboxItemData)
    {
        this.communicationComponent = communicationComponent;
        this.resources = resources;
        this.inboxMessagesCounter = inboxMessagesCounter;
    }

    public DateTime FinishedAtTime
    {
        // The stored finish time is converted to the device's local time zone.
        get { return ((LadderResultInboxItemData)ItemData).LadderFinishedAt.ToLocalTime(); }
    }

    public string Name
    {
        get { return ((LadderResultInboxItemData)ItemData).LadderName; }
    }

    public int Level
    {
        get { return ((LadderResultInboxItemData)ItemData).LadderLevel; }
    }

    public int Position
    {
        get { return ((LadderResultInboxItemData)ItemData).LadderPosition; }
    }

    public PlayerReward Reward
    {
        get { return ((LadderResultInboxItemData)ItemData).LadderReward; }
    }

    public override void ApplyAction()
    {
        var operation = communicationComponent.CollectInboxNotification(((LadderResultInboxItemData)ItemData).NotificationId);
        operation.Succeeded += CommunicationComponent_CollectInboxNotificationSucceeded;
        operation.Send();

        // The reward is added before the server replies. The success handler's SetResources later
        // replaces these totals with the server's values.
        resources.AddResources(Reward.Money, Reward.SkillPoints);
        
        inboxMessagesCounter.TakeLadderMessage();
    }
    private void CommunicationComponent_CollectInboxNotificationSucceeded(CollectNotificationEventArgs e)
    {
        var arsenal = GameContext.Game.Player.Army.Arsenal;
        var skillStorage = GameContext.Game.Player.Army.SkillTemporaryStorage;
        
        arsenal.SetArsenalData(e.ArsenalData, false);
        skillStorage.UpdateCollection(e.SkillTemporaryItems);
        resources.SetResources(e.Money, e.SkillPoints);
        
        OnApplied();
    }
}
