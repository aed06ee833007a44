namespace Dranera.PocketTroopers.Logic
{
    /// <summary>
    /// Describes an officer pack for the product info popup.
    /// </summary>
    public sealed class OfficerPackProductInfoAssembler : PackProductInfoAssembler
    {
        public OfficerPackProductInfoAssembler(GameConfigProvider configProvider, double revenueMultiplier)
            : base(configProvider, revenueMultiplier)
        {
        }

        public ShopProductInfo GetOfficerPackProductInfo(OfficerPackProduct product)
        {
            return GetPackProductInfo(product);
        }
    }
}
