/*
 * Kinds of player resource: gold, cash, skill points and soldier experience.
 */
namespace Dranera.PocketTroopers.Common
{
    public enum ResourceType
    {
        Gold = 0,
        Cash = 1,
        SkillPoints = 2,
        SoldierXP = 3
    }
}
