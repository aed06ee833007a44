using System;

/// <summary>
/// The military base's strong box, which earns cash through the day.
/// </summary>
public class StrongBox
{
    public bool IsInitialized { get; private set; }

    public DateTime LastCollect { get; private set; }

    /// <summary>
    /// Cash the strong box earns in a day, from the base's improvements.
    /// </summary>
    public float DayIncomeCash { get; private set; }

    public void Initialize(DateTime lastCollect, float dayIncomeCash)
    {
        LastCollect = lastCollect;
        DayIncomeCash = dayIncomeCash;
        IsInitialized = true;
    }
}
