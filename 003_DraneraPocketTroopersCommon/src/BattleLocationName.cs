/*
 * Names battle locations numbered 1 to 11: city maps, multiwave maps with seasonal variants, and
 * the tutorial. A default of 0 matches no member.
 */
namespace Dranera.PocketTroopers.Common
{
    public enum BattleLocationName
    {
        NewYork = 1,
        Paris = 2,
        London = 3,
        Mexico = 4,
        Tokyo = 5,
        MultiwaveDesert = 6,
        MultiwaveHelicarrier = 7,
        MultiwaveJungle = 8,
        MultiwaveHelicarrierChristmas = 9,        
        MultiwaveHelicarrierSpringFestival = 10,        
        Tutorial = 11,
    }
}
