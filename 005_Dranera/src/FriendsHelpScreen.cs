/// <summary>
/// The screen where the player picks a friend's soldier to help in the coming battle.
/// </summary>
public class FriendsHelpScreen : MenuScreen
{
}
