/*
 * A single supply pack name, which is also the default value.
 */
namespace Dranera.PocketTroopers.Common
{
    public enum SupplyPackName
    {
        Austria = 0
    }
}
