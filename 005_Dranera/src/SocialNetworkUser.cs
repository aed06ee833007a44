/// <summary>
/// A user's public profile on a social network.
/// </summary>
public class SocialNetworkUser
{
    public string Id { get; set; }

    public string FirstName { get; set; }

    public string LastName { get; set; }

    public string AvatarURL { get; set; }
}
