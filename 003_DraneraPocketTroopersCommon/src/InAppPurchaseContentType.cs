/*
 * Names what an in-app purchase delivers, from gold and multipliers to packs, offers and legendary
 * soldiers.
 */
namespace Dranera.PocketTroopers.Common
{
    public enum InAppPurchaseContentType
    {
        Gold = 0,
        GoldMultiplier = 1,
        StarterPack = 2,
        OfficerPack = 3,
        XmasPack = 4,
        SpringPack = 5,
        SupplyPack = 6,
        Offer = 7,
        LegendaryPack = 8,
        LegendarySoldier = 9,
    }
}
