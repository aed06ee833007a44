/*
 * Request data pairing a client access token with numeric VK friend ids.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    public class ConnectToVkRequestDTO
    {
        public string ClientAccessToken { get; set; }

        public IEnumerable<long> Friends { get; set; }
    }
}
