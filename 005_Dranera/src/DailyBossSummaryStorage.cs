using Dranera.PocketTroopers.Communication.DataTransferObjects;

/// <summary>
/// Persists the daily bosses and the player's results against them under "DailyBossSummary",
/// versioned by MissionsVersion.
/// </summary>
public sealed class DailyBossSummaryStorage : ConfigurationStorage<DailyBossProgressDTO, DailyBossProgressDTO, long>
{
    /// <summary>
    /// Means no stored daily bosses yet.
    /// </summary>
    private const int INVALID_CONFIG_VERSION = -1;

    public DailyBossSummaryStorage()
        : base(INVALID_CONFIG_VERSION, "DailyBossSummary")
    {
    }

    protected override DailyBossProgressDTO InitializeEntity(DailyBossProgressDTO source)
    {
        return source;
    }

    protected override long GetSourceVersion(DailyBossProgressDTO source)
    {
        return source.MissionsVersion;
    }
}
