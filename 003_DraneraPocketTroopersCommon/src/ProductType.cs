/*
 * Money is pinned to 1, so SkillPoints is 2 and zero matches no member.
 */
namespace Dranera.PocketTroopers.Common
{
    public enum ProductType
    {
        Money = 1,
        SkillPoints
    }
}
