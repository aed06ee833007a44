using System;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;

/// <summary>
/// A group the player may join on a social network for a reward. Join asks the network to join it
/// and then collects the reward from the server; Joined is raised once both are done.
/// </summary>
public class SocialNetworkGroup
{
    private readonly ISocialNetwork socialNetwork;
    private readonly ISocialConnectionComponent socialConnectionComponent;
    private readonly IHasResources resources;

    public SocialNetworkGroup(SocialNetworkGroupInfo info, Money joinReward, ISocialNetwork socialNetwork, ISocialConnectionComponent socialConnectionComponent, IHasResources resources)
    {
        Info = info;
        JoinReward = joinReward;
        this.socialNetwork = socialNetwork;
        this.socialConnectionComponent = socialConnectionComponent;
        this.resources = resources;
    }

    public event Action<string> Joined;

    public SocialNetworkGroupInfo Info { get; private set; }

    public Money JoinReward { get; private set; }

    public void Join()
    {
        socialNetwork.GroupJoined += SocialNetwork_GroupJoined;
        socialNetwork.JoinGroup(Info.Id);
    }

    private void SocialNetwork_GroupJoined(string groupId)
    {
        if (groupId != Info.Id)
        {
            return;
        }

        socialNetwork.GroupJoined -= SocialNetwork_GroupJoined;

        var operation = socialConnectionComponent.JoinGroup(Info.SocialNetworkName, groupId);
        operation.Succeeded += SocialConnectionComponent_JoinGroupSucceeded;
        operation.Send();
    }

    private void SocialConnectionComponent_JoinGroupSucceeded(JoinGroupEventArgs e)
    {
        resources.SetResources(e.Balance, e.SkillPoints);
        OnJoined(e.GroupId);
    }

    private void OnJoined(string groupId)
    {
        var handler = Joined;
        if (handler != null)
        {
            handler(groupId);
        }
    }
}
