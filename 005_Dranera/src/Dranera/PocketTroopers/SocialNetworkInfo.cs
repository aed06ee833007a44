namespace Dranera.PocketTroopers
{
    /// <summary>
    /// How a social network is shown: the sprite of its logo.
    /// </summary>
    public class SocialNetworkInfo
    {
        public SocialNetworkInfo(string pictureName)
        {
            this.PictureName = pictureName;
        }

        public string PictureName { get; private set; }
    }
}
