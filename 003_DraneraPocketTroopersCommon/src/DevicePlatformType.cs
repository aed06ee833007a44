/*
 * Names the device store platforms, numbered 0 to 4.
 */
namespace Dranera.PocketTroopers.Common
{
    public enum DevicePlatformType
    {
        Apple = 0,
        Google = 1,
        CafeBazaar = 2,
        Amazon = 3,
        XiaomiMi = 4
    }
}
