// Stand-in for the VK SDK: a VK user's public profile.
public class VKUser
{
    public long Id { get; set; }

    public string FirstName { get; set; }

    public string LastName { get; set; }

    public string AvatarURL { get; set; }
}
