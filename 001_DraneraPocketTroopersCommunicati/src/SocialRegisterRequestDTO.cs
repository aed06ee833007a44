/*
 * Extends RegisterRequestDTO with a client access token and a string sequence of friends; both
 * stay null unless set.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    public class SocialRegisterRequestDTO : RegisterRequestDTO
    {
        public string ClientAccessToken { get; set; }

        public IEnumerable<string> Friends { get; set; }
    }
}
