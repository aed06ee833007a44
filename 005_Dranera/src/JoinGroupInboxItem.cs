/*
 * Offers joining a social network group. Applying it calls Join and raises Applied once the group
 * reports Joined.
 */
using UnityEngine;
using Dranera.PocketTroopers.Common;

public sealed class JoinGroupInboxItem : InboxItem
{
    private readonly SocialNetworkGroup socialNetworkGroup;

    public JoinGroupInboxItem(SocialNetworkGroup socialNetworkGroup)
        : base(new InboxItemData(false))
    {
        this.socialNetworkGroup = socialNetworkGroup;
    }

    public string GroupName
    {
        get { return socialNetworkGroup.Info.Name; }
    }

    public Money JoinReward
    {
        get { return socialNetworkGroup.JoinReward; }
    }

    public override void ApplyAction()
    {
        // Subscribing before Join catches a Joined raised during the call. The handler
        // unsubscribes, so a later join does not raise Applied again.
        socialNetworkGroup.Joined += SocialNetworkGroup_Joined;
        socialNetworkGroup.Join();
    }

    private void SocialNetworkGroup_Joined(string groupId)
    {
        socialNetworkGroup.Joined -= SocialNetworkGroup_Joined;
        OnApplied();
    }
}
