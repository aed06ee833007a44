using Dranera.PocketTroopers.Common;

/// <summary>
/// A ladder the player can fight in, named by its id, offered until its timer runs out.
/// </summary>
public class LadderOpponent : Runnable
{
    public LadderOpponent(string id, MissionSummary mission, QuickTimer timer)
        : base(timer)
    {
        Id = id;
        Mission = mission;
    }

    public string Id { get; private set; }

    public MissionSummary Mission { get; private set; }
}
