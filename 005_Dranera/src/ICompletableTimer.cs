/*
 * A timer that also reports its progress and the price to complete it.
 */
using Dranera.PocketTroopers;

public interface ICompletableTimer : ITimer
{
    float Progress { get; }

    Price PriceToComplete { get; }
}
