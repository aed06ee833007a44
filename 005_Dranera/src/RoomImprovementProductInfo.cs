/*
 * Wraps a room improvement as an Upgrade shop product and keeps the improvement and its config for
 * the item views. The constructor takes the name and description from the improvement, builds the
 * price from the real and virtual parts of its upgrade cost, formats the virtual part as the price
 * text, and passes these to Initialize rather than to a base constructor.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;

public class RoomImprovementProductInfo : ShopProductInfo
{
    public RoomImprovementProductInfo(
        RoomImprovement improvement,
        RoomImprovementConfig improvementConfig,
        bool isPurchase)
    {
        this.Improvement = improvement;
        this.ImprovementConfig = improvementConfig;
        var name = improvement.DisplayName;
        var description =
            improvement.Description;
        Money upgradeCost = improvement.UpgradeCost;
        var price = new Price(upgradeCost.Real, upgradeCost.Virtual);
        var priceText = FormatNumberWithDelimiters.GetFormatedDouble(upgradeCost.Virtual, ',', '.', 3, 2);
        this.Initialize(
            name, 
            description, 
            price, 
            priceText,
            isPurchase);
    }

    public override ShopProductType ProductType
    {
        get
        {
            return ShopProductType.Upgrade;
        }
    }

    public RoomImprovement Improvement { get; private set; }

    public RoomImprovementConfig ImprovementConfig { get; private set; }
}
