/*
 * VK login request that adds an internal id, an access token and friend ids.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    public class VkLoginRequestDTO : LoginRequestDTO
    {
        public VkLoginRequestDTO()
        {
            // Preset so new instances carry the Vkontakte account type.
            AccountType = AccountType.Vkontakte;
        }

        public long VkInternalId { get; set; }

        public string ClientAccessToken { get; set; }

        public IEnumerable<long> Friends { get; set; }
    }
}
