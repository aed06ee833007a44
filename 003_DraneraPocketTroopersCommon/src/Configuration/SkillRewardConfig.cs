/*
 * A possible skill reward, with its level and relative drop weight.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class SkillRewardConfig
    {
        public SkillName SkillName { get; set; }

        public int SkillLevel { get; set; }

        public int DropWeight { get; set; }
    }
}
