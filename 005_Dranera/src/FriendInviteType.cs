/// <summary>
/// Three friend-invite modes; Native is zero, so it is the default value.
/// </summary>
public enum FriendInviteType
{
    Native = 0,
    Custom = 1,
    NotAvailable = 2
}
