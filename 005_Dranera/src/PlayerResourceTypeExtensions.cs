using Dranera.PocketTroopers.Common;

public static class PlayerResourceTypeExtensions
{
    /// <summary>
    /// Gold and cash are sold as money products, stars as skill point products.
    /// </summary>
    public static ProductType ToProductType(this PlayerResourceType resourceType)
    {
        return resourceType == PlayerResourceType.SkillPoints ? ProductType.SkillPoints : ProductType.Money;
    }

    /// <summary>
    /// A money product gives cash, a skill point product stars.
    /// </summary>
    public static PlayerResourceType ToPlayerResourceType(this ProductType productType)
    {
        return productType == ProductType.SkillPoints ? PlayerResourceType.SkillPoints : PlayerResourceType.Cash;
    }
}
