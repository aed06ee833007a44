using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

/// <summary>
/// The recruitment field as the server reports it: the rookies on offer and the timer of their
/// next refresh.
/// </summary>
public class TrainingFieldData
{
    public TrainingFieldData(IEnumerable<Rookie> rookies, QuickTimer timer)
    {
        this.Rookies = rookies;
        this.Timer = timer;
    }

    public IEnumerable<Rookie> Rookies { get; private set; }

    public QuickTimer Timer { get; private set; }
}
