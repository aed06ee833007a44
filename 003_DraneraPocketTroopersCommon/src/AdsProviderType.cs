/*
 * Lists ad providers; only the first value is explicit, so the rest follow as 1, 2 and 3.
 */
namespace Dranera.PocketTroopers.Common
{
    public enum AdsProviderType
    {
        Tapsell = 0,
        Fyber,
        UnityAds,
        TapJoy
    }
}
