using System;

/// <summary>
/// Reply to starting an evolution: the evolution now in progress.
/// </summary>
public sealed class EvolutionEventArgs : EventArgs
{
    public EvolutionEventArgs(Evolution evolution)
    {
        this.Evolution = evolution;
    }

    public Evolution Evolution { get; private set; }
}
