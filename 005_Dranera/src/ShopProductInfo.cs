using Dranera.PocketTroopers.Common;

/// <summary>
/// What the shop lists show about a product: name, content, price and price text, and whether it
/// is bought with real money.
/// </summary>
public abstract class ShopProductInfo
{
    protected ShopProductInfo()
    {
    }

    protected ShopProductInfo(string name, string contentDescription, Price price, string priceText, bool isInAppPurchase)
    {
        Initialize(name, contentDescription, price, priceText, isInAppPurchase);
    }

    public abstract ShopProductType ProductType { get; }

    public string Name { get; private set; }

    public string ContentDescription { get; private set; }

    public Price Price { get; private set; }

    public string PriceText { get; private set; }

    public bool IsInAppPurchase { get; private set; }

    protected void Initialize(string name, string contentDescription, Price price, string priceText, bool isInAppPurchase)
    {
        Name = name;
        ContentDescription = contentDescription;
        Price = price;
        PriceText = priceText;
        IsInAppPurchase = isInAppPurchase;
    }
}
