/// <summary>
/// An inbox message built on InboxItemData(false) whose ApplyAction does nothing.
/// </summary>
public sealed class InviteFriendsInboxItem : InboxItem
{
    public InviteFriendsInboxItem()
        : base(new InboxItemData(false))
    {}

    public override void ApplyAction()
    {
    }
}
