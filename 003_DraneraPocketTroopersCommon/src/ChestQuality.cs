/*
 * Names chest and pack tiers from 0 to 11, mixing basic tiers, seasonal packs and colour-themed
 * chests.
 */
namespace Dranera.PocketTroopers.Common
{
    public enum ChestQuality
    {
        Basic = 0,
        Advanced = 1,
        StarterPack = 2,
        Elite = 3,
        OfficerPack = 4,
        XmasPack = 5,
        SpringPack = 6,
        SupplyPackAustria = 7,
        CamouflageGreen = 8,
        TigerPink = 9,
        PurpleBlack = 10,
        LegendaryPack = 11
    }
}
