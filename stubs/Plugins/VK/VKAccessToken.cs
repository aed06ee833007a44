// Stand-in for the VK SDK: the access token a login hands back, with the user's VK id.
public class VKAccessToken
{
    public string AccessToken { get; set; }

    public long UserId { get; set; }
}
