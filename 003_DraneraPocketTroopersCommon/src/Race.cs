/*
 * Names three race values, numbered 0 to 2.
 */
namespace Dranera.PocketTroopers.Common
{
    public enum Race
    {
        Caucasoid = 0,
        Mongoloid = 1,
        Negroid = 2
    }
}
