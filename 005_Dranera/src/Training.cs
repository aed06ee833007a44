using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

/// <summary>
/// A soldier's training in progress: its timer, the points it gives and how they are spread over
/// the base parameters.
/// </summary>
public class Training
{
    public Training(QuickTimer timer, int points, IDictionary<BaseParameter, int> distribution)
    {
        this.Timer = timer;
        this.Points = points;
        this.Distribution = distribution;
    }

    public QuickTimer Timer { get; private set; }

    public int Points { get; private set; }

    public IDictionary<BaseParameter, int> Distribution { get; private set; }
}
