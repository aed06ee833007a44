/// <summary>
/// A social network access token paired with the id of the user it belongs to; the constructor is
/// the only shown code that sets the two values.
/// </summary>
public class SocialNetworkAccessToken
{
    public SocialNetworkAccessToken(string accessToken, string userId)
    {
        AccessToken = accessToken;
        UserId = userId;
    }

    public string AccessToken { get; private set; }

    public string UserId { get; private set; }
}
