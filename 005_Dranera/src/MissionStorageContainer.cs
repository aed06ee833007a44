/// <summary>
/// The stored mission lists the server sent, each with its version.
/// </summary>
public class MissionStorageContainer
{
    public MissionStorageContainer()
    {
        FarmSummaryStorage = new FarmSummaryStorage();
        LadderSummaryStorage = new LadderSummaryStorage();
        VipMissionsSummaryStorage = new VipMissionsSummaryStorage();
    }

    public FarmSummaryStorage FarmSummaryStorage { get; private set; }

    public LadderSummaryStorage LadderSummaryStorage { get; private set; }

    public VipMissionsSummaryStorage VipMissionsSummaryStorage { get; private set; }
}
