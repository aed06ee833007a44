/*
 * Chest lookups: quality by id, plus discount and visibility per provider, with visibility also
 * checked per campaign mission.
 */
using Dranera.PocketTroopers.Common;

public interface IChestConfiguration : IChestConfigurationBase
{
    ChestQuality GetChestQuality(string id);

    double GetChestDiscount(string chestProviderId);

    bool IsChestProductVisible(string chestProviderId, string campaignMissionId);
}
