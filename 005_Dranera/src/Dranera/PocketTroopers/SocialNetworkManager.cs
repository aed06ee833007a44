namespace Dranera.PocketTroopers
{
    /// <summary>
    /// Holds the social network the player signs in with.
    /// </summary>
    public class SocialNetworkManager
    {
        public SocialNetworkManager(ISocialNetwork socialNetwork)
        {
            this.SocialNetwork = socialNetwork;
        }

        public ISocialNetwork SocialNetwork { get; private set; }
    }
}
