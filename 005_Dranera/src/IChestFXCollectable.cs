/// <summary>
/// Lets an object be handed the shop chest collect effect system.
/// </summary>
public interface IChestFXCollectable
{
    void SetupCollectFXSystem(ShopChestCollectFXSystem collectFXSystem);
}
