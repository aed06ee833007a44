using System.Linq;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

/// <summary>
/// Persists the ladders under "LadderSummary" and versions them by MissionsVersion.
/// </summary>
public sealed class LadderSummaryStorage : ConfigurationStorage<LadderProgressDTO, LadderSummary, long>
{
    /// <summary>
    /// Means no stored ladders yet.
    /// </summary>
    private const int INVALID_CONFIG_VERSION = -1;

    public LadderSummaryStorage()
        : base(INVALID_CONFIG_VERSION, "LadderSummary")
    {
    }

    protected override LadderSummary InitializeEntity(LadderProgressDTO source)
    {
        var ladderOpponents = source.Missions
            .Select(dto => dto != null ? new LadderOpponent(dto.LadderId, dto.Mission.ToEntity(), dto.Timer) : null)
            .ToList();
        return new LadderSummary(source.IsInitialized, ladderOpponents);
    }

    protected override long GetSourceVersion(LadderProgressDTO source)
    {
        return source.MissionsVersion;
    }
}
