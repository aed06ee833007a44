/*
 * Pairs a SkillName with an integer value.
 */
using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    public class SkillDTO
    {
        public SkillName Name { get; set; }

        public int Value { get; set; }
    }
}
