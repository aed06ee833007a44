/*
 * Defines one category, Chest, numbered 1, so the default zero value matches no member.
 */
namespace Dranera.PocketTroopers
{
    public enum InventoryCategory
    {
        Chest = 1
    }
}
