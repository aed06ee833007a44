/// <summary>
/// The shop section a product is shown in.
/// </summary>
public enum ShopProductType
{
    Resource,
    PowerUp,
    Upgrade,
    Offer
}
