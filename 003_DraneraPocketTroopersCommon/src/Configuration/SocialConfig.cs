namespace Dranera.PocketTroopers.Common.Configuration
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The settings that were set by server.
    /// </summary>
    public class SocialConfig
    {
        /// <summary>
        /// Rewards default to Money.Zero and the lists start empty, so an unset social section pays
        /// out nothing.
        /// </summary>
        public SocialConfig()
        {
            this.GroupJoinReward = Money.Zero;
            this.ConnectReward = Money.Zero;
            this.VkGroupsToJoin = new List<string>();
            this.FacebookGroupsToJoin = new List<string>();
            this.FriendsSoldiersHelpCountsConfig = new List<FriendsSoldiersHelpCountConfig>();
        }

        /// <summary>
        /// Id's of groups in vk social network that would be proposed to user when joining a group.
        /// </summary>
        public IList<string> VkGroupsToJoin { get; private set; }

        /// <summary>
        /// Id's of groups in facebook social network that would be proposed to user when joining a group.
        /// </summary>
        public IList<string> FacebookGroupsToJoin { get; private set; }

        /// <summary>
        /// Money reward player would get for joining groups in social network.
        /// </summary>
        public Money GroupJoinReward { get; set; }

        /// <summary>
        /// Money reward player would get for connecting from new social network.
        /// </summary>
        public Money ConnectReward { get; set; }

        /// <summary>
        /// Minimum time between help actions from a friend's soldier.
        /// </summary>
        public TimeSpan FriendSoldierHelpInterval { get; set; }

        /// <summary>
        /// Limits on how many friend soldiers can help.
        /// </summary>
        public IList<FriendsSoldiersHelpCountConfig> FriendsSoldiersHelpCountsConfig { get; private set; }

        /// <summary>
        /// Skill points paid for each such help.
        /// </summary>
        public int FriendsSoldierHelpSkillPointsReward { get; set; }

        /// <summary>
        /// Gets the amount of times player could relink social network. 
        /// </summary>
        public int MaxRelinksCount { get; set; }
    }
}
