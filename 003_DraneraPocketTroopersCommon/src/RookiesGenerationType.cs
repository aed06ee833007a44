/*
 * Ways to generate rookies: daily free, paid, paid advanced, or initial.
 */
namespace Dranera.PocketTroopers.Common
{
    public enum RookiesGenerationType
    {
        DailyFreeLimited = 0,
        Paid = 1,
        PaidAdvanced = 2,
        Initial = 3
    }
}
