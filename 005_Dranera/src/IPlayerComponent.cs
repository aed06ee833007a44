/*
 * Asynchronous player-account calls: leaderboards, inbox, tutorial progress, VIP subscription,
 * naming, progress reset, consent, language and offers.
 */
using System;
using Dranera.PocketTroopers.Common;
using Dranera.Unity.Common.Core;

public interface IPlayerComponent
{
    IAsyncOperation<LeaderboardsReceivedEventArgs> GetLeaderboards();

    IAsyncOperation<InboxMessagesReceivedEventArgs> GetInboxMessages();

    /// <summary>
    /// Tutorial and context tutorial progress are separate calls, each taking the name of one
    /// completed part.
    /// </summary>
    IAsyncOperation<EventArgs> UpdateTutorialProgress(string completedPart);

    IAsyncOperation<EventArgs> UpdateContextTutorialProgress(string completedPart);

    IAsyncOperation<CollectNotificationEventArgs> CollectInboxNotification(string notificationId);

    IAsyncOperation<CollectNotificationEventArgs> CollectAllInboxNotifications();

    IAsyncOperation<VipSubscriptionEventArgs> AddVipSubscription(string subscriptionId);

    IAsyncOperation<VipSubscriptionEventArgs> SynchronizeVipSubscription();

    /// <summary>
    /// Validation and renaming are separate calls; validation completes with a ValidateNameResult
    /// rather than event args.
    /// </summary>
    IAsyncOperation<ValidateNameResult> ValidateName(string name);

    IAsyncOperation<PlayerNameChangedEventArgs> ChangeName(string name);

    /// <summary>
    /// Reset and declining it are two distinct calls, each completing with plain EventArgs.
    /// </summary>
    IAsyncOperation<EventArgs> ResetGameProgress();

    IAsyncOperation<EventArgs> DeclineGameProgressReset();

    IAsyncOperation<EventArgs> AcceptGDPR();

    IAsyncOperation<EventArgs> ChangeGameLanguage(string language);

    IAsyncOperation<OffersEventArgs> SynchronizeOffers();
}
