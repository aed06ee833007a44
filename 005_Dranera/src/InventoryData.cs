using System.Collections.Generic;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

/// <summary>
/// The items in the player's inventory slots.
/// </summary>
public class InventoryData
{
    public InventoryData(IList<InventorySlotItemDTO> slotItems)
    {
        SlotItems = slotItems;
    }

    public IList<InventorySlotItemDTO> SlotItems { get; private set; }
}
