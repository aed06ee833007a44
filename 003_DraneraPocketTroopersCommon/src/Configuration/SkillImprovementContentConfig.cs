/*
 * Description text for one skill improvement, keyed by its SkillImprovementName.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class SkillImprovementContentConfig
    {
        public SkillImprovementName SkillImprovementName { get; set; }

        public string Description { get; set; }
    }
}
