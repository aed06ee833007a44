/// <summary>
/// A free shop entry that plays a rewarded video. Its three texts are localized once, at
/// construction, from the PopupShop table. Its price is zero and it always counts as affordable and
/// acquirable. Acquire raises the success signal before it asks the rewarded video controller
/// singleton to show the video, so success never depends on the video being watched.
/// </summary>
public sealed class AdvertisementShopProduct : ShopProduct
{
    private readonly string name;
    private readonly string productDescription;
    private readonly string formatedPrice;

    public AdvertisementShopProduct()
        : base(ShopProductType.Resource, new ShopProductAlwaysNotNewMarker())
    {
        name = Loc.GetTranslation("PopupShop", "AdvertisementShopProductName");
        productDescription = Loc.GetTranslation("PopupShop", "AdvertisementShopProductDescription");
        formatedPrice = Loc.GetTranslation("PopupShop", "AdvertisementShopProductPrice");
    }

    public override Price Price
    {
        get { return new Price(0, 0); }
    }

    public override bool IsEnoughMoney
    {
        get { return true; }
    }

    public override string Name
    {
        get { return name; }
    }

    public override string ProductDescription
    {
        get { return productDescription; }
    }

    public override string FormatedPrice
    {
        get { return formatedPrice; }
    }

    public override bool CanAcquire()
    {
        return true;
    }

    public override void Acquire()
    {
        base.Acquire();
        OnAcquireSucceeded();

        LazyPersistentSingleton<RewardedVideoController>.Instance.ShowRewardedVideo();
    }
}
