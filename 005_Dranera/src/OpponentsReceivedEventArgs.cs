using System;

/// <summary>
/// The raid opponents the server offered, in its order; an entry may be null.
/// </summary>
public class OpponentsReceivedEventArgs : EventArgs
{
    public OpponentsReceivedEventArgs(OpponentData[] opponents)
    {
        Opponents = opponents;
    }

    public OpponentData[] Opponents { get; private set; }
}
