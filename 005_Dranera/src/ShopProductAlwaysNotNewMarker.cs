/// <summary>
/// Marker of products that are never shown as new.
/// </summary>
public sealed class ShopProductAlwaysNotNewMarker : ShopProductNewArrivalMarker
{
    protected override bool IsNewInShop
    {
        get { return false; }
    }

    protected override ShopProductIdentity ShopProductIdentity
    {
        get { return null; }
    }
}
