namespace Dranera.PocketTroopers.Common
{
    /// <summary>
    /// Skill rarity tiers, with explicit values 0 through 4.
    /// </summary>
    public enum SkillRarity
    {
        Green = 0,
        Yellow = 1,
        Orange = 2,
        Legendary = 3,
        Fable = 4
    }
}
