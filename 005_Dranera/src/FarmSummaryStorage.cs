using Dranera.PocketTroopers.Communication.DataTransferObjects;

/// <summary>
/// Persists the farm missions under "FarmSummary" and versions them by MissionsVersion.
/// </summary>
public sealed class FarmSummaryStorage : ConfigurationStorage<FarmProgressDTO, FarmProgressData, long>
{
    /// <summary>
    /// Means no stored farm missions yet.
    /// </summary>
    private const int INVALID_CONFIG_VERSION = -1;

    public FarmSummaryStorage()
        : base(INVALID_CONFIG_VERSION, "FarmSummary")
    {
    }

    protected override FarmProgressData InitializeEntity(FarmProgressDTO source)
    {
        return source.ToEntity();
    }

    protected override long GetSourceVersion(FarmProgressDTO source)
    {
        return source.MissionsVersion;
    }
}
