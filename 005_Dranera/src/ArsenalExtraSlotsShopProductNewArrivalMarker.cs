/*
 * Marks the arsenal extra slots product as new in the shop once the arsenal's upgrade requirement
 * is satisfied, under an identity that every such marker shares.
 */
using Dranera.PocketTroopers.Common;

public sealed class ArsenalExtraSlotsShopProductNewArrivalMarker : ShopProductNewArrivalMarker
{
    private readonly Arsenal arsenal;

    public ArsenalExtraSlotsShopProductNewArrivalMarker(Arsenal arsenal)
    {
        this.arsenal = arsenal;
    }

    protected override bool IsNewInShop
    {
        get { return arsenal.IsUpgradeRequirementSatisfied; }
    }

    protected override ShopProductIdentity ShopProductIdentity
    {
        get { return new ArsenalExtraSlotsShopProductIdentity(); }
    }
}
