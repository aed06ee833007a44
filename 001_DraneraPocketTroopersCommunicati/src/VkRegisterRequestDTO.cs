/*
 * VK registration request that adds an access token and friend ids, without the login request's
 * internal id.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    public class VkRegisterRequestDTO : RegisterRequestDTO
    {
        public VkRegisterRequestDTO()
        {
            // Preset to Vkontakte, matching VkLoginRequestDTO.
            AccountType = AccountType.Vkontakte;
        }

        public string ClientAccessToken { get; set; }

        public IEnumerable<long> Friends { get; set; }
    }
}
