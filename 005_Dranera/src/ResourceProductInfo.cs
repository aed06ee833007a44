/*
 * Shop product for a purchasable player resource: the base constructor takes the display name,
 * description, price and price text, and this type adds a product id and a resource type, reports
 * itself as a Resource product, and formats its values into one string for logging.
 */
using Dranera.PocketTroopers.Common;

public class ResourceProductInfo : ShopProductInfo
{
    public ResourceProductInfo(string productId, PlayerResourceType resource, string name, string description, Price price, string priceText, bool isPurchase)
        : base(name, description, price, priceText, isPurchase)
    {
        this.ProductId = productId;
        this.Resource = resource;
    }

    public override ShopProductType ProductType
    {
        get
        {
            return ShopProductType.Resource;
        }
    }

    public string ProductId { get; private set; }

    public PlayerResourceType Resource { get; private set; }

    public override string ToString()
    {
        return string.Format(@"Name: {0}; Id: {1}; Content: {2}; Price: {3}; PriceText: {4}; ProductType: {5}",
            this.Name,
            this.ProductId,
            this.ContentDescription,
            this.Price,
            this.PriceText,
            this.Resource);
    }
}
