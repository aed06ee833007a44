/*
 * Read-only pair of a missions version and its mission list, both set in the constructor.
 */
using System.Collections.Generic;

public sealed class VipMissionsSummary
{
  public VipMissionsSummary(long version, IList<MissionSummary> missions)
  {
    Version = version;
    Missions = missions;
  }

  public long Version { get; private set; }

  public IList<MissionSummary> Missions { get; private set; }
}
