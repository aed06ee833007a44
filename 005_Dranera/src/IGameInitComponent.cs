/// <summary>
/// A part of the boot scene that prepares the game; GameInitializer starts each one and waits
/// until all are initialized.
/// </summary>
public interface IGameInitComponent
{
    bool IsInitialized { get; }

    void Initialize();
}
