using Dranera.PocketTroopers.Common;

public static class PlayerResourceTypeExtensions
{
    /// <summary>
    /// A money product gives cash, a skill point product stars.
    /// </summary>
    public static PlayerResourceType ToPlayerResourceType(this ProductType productType)
    {
        return productType == ProductType.SkillPoints ? PlayerResourceType.SkillPoints : PlayerResourceType.Cash;
    }
}
