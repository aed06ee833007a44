/// <summary>
/// Records a product in the shop's new arrivals storage when it has just become new in the shop.
/// </summary>
public abstract class ShopProductNewArrivalMarker
{
    protected abstract bool IsNewInShop { get; }

    protected abstract ShopProductIdentity ShopProductIdentity { get; }

    public void TrySetNewArrival()
    {
        if (IsNewInShop)
        {
            LazyPersistentSingleton<ShopProductsNewArrivalsStorage>.Instance.SetAsNewArrival(ShopProductIdentity);
        }
    }
}
