/*
 * Exposes only a remaining time as a TimeSpan, with no setter.
 */
using System;

namespace Dranera.PocketTroopers
{
    public interface ITimer
    {
        TimeSpan TimeRemaining { get; }
    }
}
