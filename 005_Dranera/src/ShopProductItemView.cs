/// <summary>
/// Item of the resources shop list showing a resource product.
/// </summary>
public class ShopProductItemView : ShopItemView
{
    public PlayerResourceType ResourceType
    {
        get { return ((ResourceProductInfo)ProductInfo).Resource; }
    }
}
