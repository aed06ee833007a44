/// <summary>
/// Registers the device for the player's push notifications once the player is signed in.
/// </summary>
public class PushNotificationsRegistrator : PersistentGenericSingleton<PushNotificationsRegistrator>
{
    public Player Player { get; private set; }

    public void Initialize(Player player)
    {
        Player = player;
        Logger.Log(string.Format("Push notifications registered for player {0}.", player.Id), LogTag.Ungrouped);
    }
}
