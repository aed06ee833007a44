/// <summary>
/// Pairs a soldier id with one of that soldier's skills awaiting repair.
/// </summary>
public class BrokenSkill
{
    public BrokenSkill(int soldierId, Skill skill)
    {
        SoldierId = soldierId;
        Skill = skill;
    }

    public int SoldierId { get; private set; }

    public Skill Skill { get; private set; }
}
