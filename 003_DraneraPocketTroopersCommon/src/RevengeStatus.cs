/*
 * States of a revenge attempt: open, succeeded, failed, or not available.
 */
namespace Dranera.PocketTroopers.Common
{
    public enum RevengeStatus
    {
        Open = 0,
        Success = 1,
        Failed = 2,
        NotAvailable = 3
    }
}
