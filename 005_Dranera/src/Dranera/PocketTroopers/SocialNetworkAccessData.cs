namespace Dranera.PocketTroopers
{
    /// <summary>
    /// What a social network hands back on a successful login.
    /// </summary>
    public class SocialNetworkAccessData
    {
        public SocialNetworkAccessData(SocialNetworkAccessToken accessToken)
        {
            this.AccessToken = accessToken;
        }

        public SocialNetworkAccessToken AccessToken { get; private set; }
    }
}
