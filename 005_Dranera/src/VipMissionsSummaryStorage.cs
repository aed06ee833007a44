/*
 * Keeps VIP mission progress as a VipMissionsProgressDTO source, versioned by MissionsVersion, and
 * exposes it as a VipMissionsSummary entity. DeleteMission rewrites the source with the deleted
 * mission's slot set to null, which keeps every position, and then stores it again.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.PocketTroopers.Common.Utils;

public sealed class VipMissionsSummaryStorage : ConfigurationStorage<VipMissionsProgressDTO, VipMissionsSummary, long>
{
  private const int INVALID_CONFIG_VERSION = -1;

  public VipMissionsSummaryStorage()
      : base(INVALID_CONFIG_VERSION, "VipMissionsSummary")
  {
  }

  public void DeleteMission(long missionsVersion, string missionId)
  {
    AssertUtils.NotEmpty(missionId, "missionId");

    // A caller holding version 3 after the storage moved to 4 changes nothing.
    if (missionsVersion != ConfigVersion)
    {
      return;
    }

    Logger.Log(string.Format("Deleting VIP daily mission with id {0}.", missionId), LogTag.CONFIGURATION);

    var missionSummaries = new List<MissionSummaryDTO>();
    foreach (var mission in Source.Missions)
    {
      // Slots that are already null stay null, and the matching id becomes null, so deleting the
      // middle of [a, b, c] stores [a, null, c].
      if (mission != null && missionId != mission.Id)
      {
        missionSummaries.Add(mission);
      }
      else
      {
        missionSummaries.Add(null);
      }
    }

    var vipMissionsProgresDto = new VipMissionsProgressDTO { MissionsVersion = Source.MissionsVersion, Missions = missionSummaries };
    StoreConfiguration(vipMissionsProgresDto);
  }

  protected override VipMissionsSummary InitializeEntity(VipMissionsProgressDTO source)
  {
    var version = source.MissionsVersion;
    var missions = EntitiesDtoMapper.ToEntities(source.Missions);

    return new VipMissionsSummary(version, missions);
  }

  protected override long GetSourceVersion(VipMissionsProgressDTO source)
  {
    return source.MissionsVersion;
  }
}
