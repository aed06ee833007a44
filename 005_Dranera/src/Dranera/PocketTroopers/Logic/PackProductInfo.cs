namespace Dranera.PocketTroopers.Logic
{
    /// <summary>
    /// What the product info popup shows of a pack: the name and price of the in-app purchase it is
    /// bought through, and the content its assembler counts.
    /// </summary>
    public sealed class PackProductInfo : ShopProductInfo
    {
        public PackProductInfo(PackProduct product, string contentDescription)
            : base(product.Name, contentDescription, product.Price, product.FormatedPrice, true)
        {
        }

        public override ShopProductType ProductType
        {
            get { return ShopProductType.Offer; }
        }
    }
}
