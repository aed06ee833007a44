namespace Dranera.PocketTroopers.Logic
{
    /// <summary>
    /// What the product info popup shows of a pack: the name, description and price of the in-app
    /// purchase it is bought through.
    /// </summary>
    public sealed class PackProductInfo : ShopProductInfo
    {
        public PackProductInfo(PackProduct product)
            : base(product.Name, product.ProductDescription, product.Price, product.FormatedPrice, true)
        {
        }

        public override ShopProductType ProductType
        {
            get { return ShopProductType.Offer; }
        }
    }
}
