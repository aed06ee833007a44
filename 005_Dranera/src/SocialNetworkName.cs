/// <summary>
/// The social networks a player can sign in with or connect to the game account.
/// </summary>
public enum SocialNetworkName
{
    VK,
    Facebook,
    GameCenter,
    GooglePlay
}
