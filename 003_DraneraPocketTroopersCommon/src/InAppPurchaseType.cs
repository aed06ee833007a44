/*
 * Whether a store purchase can be bought repeatedly or only once.
 */
namespace Dranera.PocketTroopers.Common
{
    public enum InAppPurchaseType
    {
        Consumable = 0,
        NonConsumable = 1
    }
}
