/*
 * Receives the callback to run with the chest quality once a chest is acquired.
 */
using Dranera.PocketTroopers.Common;

public interface IChestAcquireSucceededHandler
{
    void SetupHandler(System.Action<ChestQuality> action);
}
