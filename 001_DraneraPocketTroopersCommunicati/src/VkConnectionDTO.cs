/*
 * Carries a numeric internal id and a sequence of group strings for VK.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    public class VkConnectionDTO
    {
        public long InternalId { get; set; }

        public IEnumerable<string> Groups { get; set; }
    }
}
