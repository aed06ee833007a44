using System;
using System.Collections.Generic;

namespace Dranera.PocketTroopers
{
    /// <summary>
    /// The answer to a friends request of a social network.
    /// </summary>
    public class SocialNetworkFriendsReceivedEventArgs : EventArgs
    {
        public SocialNetworkFriendsReceivedEventArgs(IEnumerable<SocialNetworkUser> friends)
        {
            this.Friends = friends;
        }

        public IEnumerable<SocialNetworkUser> Friends { get; private set; }
    }
}
