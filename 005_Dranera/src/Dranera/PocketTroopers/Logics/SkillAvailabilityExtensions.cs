using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers.Logics
{
    /// <summary>
    /// Which skills a soldier class may use, and from which soldier level, as the soldier
    /// configuration lists them.
    /// </summary>
    public static class SkillAvailabilityExtensions
    {
        /// <summary>
        /// True when the class may use the skill at some level.
        /// </summary>
        public static bool CanUseSkill(this SoldierClass soldierClass, SkillName skillName)
        {
            ISoldierConfiguration configuration = new GameConfigProvider();
            return configuration.CanAssignSkill(soldierClass, configuration.MaxSoldierLevel, skillName);
        }

        /// <summary>
        /// The lowest soldier level at which the class may use the skill; above the maximum level
        /// when it never may.
        /// </summary>
        public static int GetRequiredSoldierLevel(this SkillName skillName, SoldierClass soldierClass)
        {
            ISoldierConfiguration configuration = new GameConfigProvider();
            int level = 1;
            while (level <= configuration.MaxSoldierLevel && !configuration.CanAssignSkill(soldierClass, level, skillName))
            {
                level++;
            }

            return level;
        }
    }
}
