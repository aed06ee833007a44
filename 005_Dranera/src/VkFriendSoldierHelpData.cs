/// <summary>
/// Settable pair of a friend's internal id and a soldier's data.
/// </summary>
public class VkFriendSoldierHelpData
{
    public VkFriendSoldierHelpData()
    {
    }

    public long FriendInternalId { get; set; }

    public AbstractSoldierData FriendSoldier { get; set; }
}
