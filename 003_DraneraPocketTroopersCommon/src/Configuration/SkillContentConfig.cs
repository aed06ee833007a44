/*
 * Description text for a skill, keyed by skill name and grade.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class SkillContentConfig
    {
        public SkillName SkillName { get; set; }

        public SkillGrade Grade { get; set; }

        public string Description { get; set; }
    }
}
