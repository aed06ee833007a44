/*
 * Skill grades from Common (0) to Legendary (4), in rising order of rarity.
 */
namespace Dranera.PocketTroopers.Common
{
    public enum SkillGrade
    {
        Common = 0,
        Uncommon = 1,
        Rare = 2,
        Epic = 3,
        Legendary = 4
    }
}
