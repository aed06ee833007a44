using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;

namespace Dranera.PocketTroopers
{
    /// <summary>
    /// A social network's settings as the configuration the server sent gives them, read on every
    /// call: the groups to join (VK's and Facebook's; the other networks have none) and the two
    /// rewards. Before the first configuration arrives there are no groups and no rewards. The
    /// network's logo is the sprite of its name; a group is named by its id.
    /// </summary>
    public class SocialConnectionConfiguration : ISocialConnectionConfiguration
    {
        private readonly SocialNetworkName name;
        private readonly GameConfigurationStorage storage;

        public SocialConnectionConfiguration(SocialNetworkName name, GameConfigurationStorage storage)
        {
            this.name = name;
            this.storage = storage;
            this.SocialNetworkInfo = new SocialNetworkInfo(name.ToString());
        }

        public IEnumerable<SocialNetworkGroupInfo> Groups
        {
            get { return this.GetGroupIds().Select(id => new SocialNetworkGroupInfo(id, id, this.SocialNetworkInfo.PictureName, this.name)).ToList(); }
        }

        public SocialNetworkInfo SocialNetworkInfo { get; private set; }

        public Money JoinGroupReward
        {
            get { return this.Config != null ? this.Config.GroupJoinReward : Money.Zero; }
        }

        public Money ConnectReward
        {
            get { return this.Config != null ? this.Config.ConnectReward : Money.Zero; }
        }

        private SocialConfig Config
        {
            get { return this.storage.Entity != null ? this.storage.Entity.SocialConfig : null; }
        }

        private IEnumerable<string> GetGroupIds()
        {
            if (this.Config != null && this.name == SocialNetworkName.VK)
            {
                return this.Config.VkGroupsToJoin;
            }

            if (this.Config != null && this.name == SocialNetworkName.Facebook)
            {
                return this.Config.FacebookGroupsToJoin;
            }

            return Enumerable.Empty<string>();
        }
    }
}
