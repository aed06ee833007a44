/*
 * Registration payload that adds a social network access token and a friends list to the common
 * registration fields.
 */
using System.Collections.Generic;

using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers
{
    public class SocialNetworkRegistrationData : RegistrationData
    {
        public SocialNetworkRegistrationData()
        {
        }
        
        public string AccessToken { get; set; }

        public IEnumerable<string> Friends { get; set; }
    }
}
