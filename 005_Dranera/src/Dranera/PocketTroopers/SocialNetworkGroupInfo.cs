namespace Dranera.PocketTroopers
{
    /// <summary>
    /// A group on a social network that the player is rewarded for joining.
    /// </summary>
    public class SocialNetworkGroupInfo
    {
        public SocialNetworkGroupInfo(string id, string name, string pictureName, SocialNetworkName socialNetworkName)
        {
            this.Id = id;
            this.Name = name;
            this.PictureName = pictureName;
            this.SocialNetworkName = socialNetworkName;
        }

        public string Id { get; private set; }

        public string Name { get; private set; }

        public string PictureName { get; private set; }

        public SocialNetworkName SocialNetworkName { get; private set; }
    }
}
