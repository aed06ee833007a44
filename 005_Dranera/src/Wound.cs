using Dranera.PocketTroopers.Common;

/// <summary>
/// A soldier's wound and the timer of its healing.
/// </summary>
public class Wound
{
    public Wound(WoundName name, QuickTimer timer)
    {
        this.Name = name;
        this.Timer = timer;
    }

    public WoundName Name { get; private set; }

    public QuickTimer Timer { get; private set; }
}
