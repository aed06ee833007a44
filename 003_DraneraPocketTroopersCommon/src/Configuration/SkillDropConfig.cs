/*
 * One weighted drop entry for a skill at a given grade, gated by a required soldier level.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class SkillDropConfig
    {
        public SkillName Skill { get; set; }

        public SkillGrade Grade { get; set; }

        public int DropWeight { get; set; }

        public int SoldierLevelRequired { get; set; }
    }
}
