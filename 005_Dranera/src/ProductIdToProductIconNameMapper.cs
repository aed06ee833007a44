/// <summary>
/// Names the icon of a product: the resource it gives followed by the number the product id ends
/// with, which is the product's tier (e.g. "gold_pack_3" gives "Gold3"); an id without a number
/// gives the resource's name alone.
/// </summary>
public static class ProductIdToProductIconNameMapper
{
    public static string ProductIdToIconSpriteName(string productId, PlayerResourceType resource)
    {
        int tierStart = productId.Length;
        while (tierStart > 0 && char.IsDigit(productId[tierStart - 1]))
        {
            tierStart--;
        }

        return resource + productId.Substring(tierStart);
    }
}
