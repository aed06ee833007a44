using Dranera.PocketTroopers.Common;

/// <summary>
/// The reward for joining a social network group: the group and the player's new balance.
/// </summary>
public class JoinGroupEventArgs : PlayerResourcesOperationEventArgs
{
    public JoinGroupEventArgs(string groupId, Money balance, int skillPoints)
        : base(balance, skillPoints)
    {
        GroupId = groupId;
    }

    public string GroupId { get; private set; }
}
