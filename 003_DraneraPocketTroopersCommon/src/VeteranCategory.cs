/*
 * Three levels, Low, Medium and High, with the default values 0, 1 and 2.
 */
namespace Dranera.PocketTroopers.Common
{
    public enum VeteranCategory
    {
        Low,
        Medium,
        High
    }
}
