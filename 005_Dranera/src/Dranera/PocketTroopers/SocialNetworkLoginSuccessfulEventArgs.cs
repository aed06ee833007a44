using System;
using System.Collections.Generic;

namespace Dranera.PocketTroopers
{
    /// <summary>
    /// Carries the social network token and the friend ids passed on to registration.
    /// </summary>
    public class SocialNetworkLoginSuccessfulEventArgs : EventArgs
    {
        public SocialNetworkLoginSuccessfulEventArgs(SocialNetworkAccessToken accessToken, IEnumerable<string> friends)
        {
            this.AccessToken = accessToken;
            this.Friends = friends;
        }

        public SocialNetworkAccessToken AccessToken { get; private set; }

        public IEnumerable<string> Friends { get; private set; }
    }
}
