/*
 * Supplies chests from a provider id and opens one chest by quality, asynchronously.
 */
using Dranera.PocketTroopers.Common;
using Dranera.Unity.Common.Core;

public interface IChestComponent
{
    IAsyncOperation<ChestSuppliedEventArgs> SupplyChests(string chestProviderId);

    IAsyncOperation<CollectRewardOperationEventArgs> OpenChest(ChestQuality chestQuality);
}
