namespace Dranera.Unity.Common.Networking.Rest
{
    /// <summary>
    /// Called when an answer tells that the server has new offers for the player.
    /// </summary>
    public interface IOffersSynchronizationHandler
    {
        void Synchronize();
    }
}
