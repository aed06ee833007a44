/// <summary>
/// Registers the device for the player's push notifications once the player is signed in, and
/// gives the game the device's id at the push service, which the logins and registrations that
/// follow send.
/// </summary>
public class PushNotificationsRegistrator : PersistentGenericSingleton<PushNotificationsRegistrator>
{
    private readonly IPushNotificationService pushNotificationService = new PushNotificationService();

    public Player Player { get; private set; }

    public void Initialize(Player player)
    {
        Player = player;
        pushNotificationService.RegisterForRemoteNotifications();

        var game = GameContext.Game;
        game.PushwooshId = pushNotificationService.PushWooshHardwareId;
        game.AuthorizationController.VKAuthorizationController.PushwooshId = game.PushwooshId;
        Logger.Log(string.Format("Push notifications registered for player {0}.", player.Id), LogTag.Ungrouped);
    }
}
