using System;

/// <summary>
/// The player's inventory after a campaign stage reward was collected.
/// </summary>
public class CollectCampaignStageRewardEventArgs : EventArgs
{
    public CollectCampaignStageRewardEventArgs(InventoryData inventory)
    {
        Inventory = inventory;
    }

    public InventoryData Inventory { get; private set; }
}
