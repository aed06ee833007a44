namespace Dranera.PocketTroopers.Logic
{
    /// <summary>
    /// Describes an officer pack for the product info popup.
    /// </summary>
    public sealed class OfficerPackProductInfoAssembler
    {
        public OfficerPackProductInfoAssembler(GameConfigProvider configProvider, double revenueMultiplier)
        {
        }

        public ShopProductInfo GetOfficerPackProductInfo(OfficerPackProduct product)
        {
            return new PackProductInfo(product);
        }
    }
}
