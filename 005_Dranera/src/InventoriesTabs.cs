/// <summary>
/// The tabs of a soldier's skills window.
/// </summary>
public enum InventoriesTabs
{
    Skills,
    Inventory
}
