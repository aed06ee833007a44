using Dranera.PocketTroopers.Common;

/// <summary>
/// An evolution that raises a soldier's grade.
/// </summary>
public class SoldierGradeEvolution : Evolution
{
    public SoldierGradeEvolution(QuickTimer timer, int evolvingSoldierId)
        : base(timer)
    {
        this.EvolvingSoldierId = evolvingSoldierId;
    }

    public int EvolvingSoldierId { get; private set; }
}
