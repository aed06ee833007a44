using System.Collections.Generic;

/// <summary>
/// The farm missions on offer and the version of their list.
/// </summary>
public class FarmProgressData
{
    public FarmProgressData(long version, IList<MissionSummary> missions)
    {
        Version = version;
        Missions = missions;
    }

    public long Version { get; private set; }

    public IList<MissionSummary> Missions { get; private set; }
}
