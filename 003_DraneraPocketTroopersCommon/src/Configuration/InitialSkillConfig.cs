/*
 * Names a starting skill and its level. Both Clone overloads return a new instance with the same
 * two values.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class InitialSkillConfig : System.ICloneable
    {
        public SkillName Skill { get; set; }

        public int Level { get; set; }

        public InitialSkillConfig Clone()
        {
            return new InitialSkillConfig { Skill = this.Skill, Level = this.Level };
        }

        object System.ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
