using System;
using Dranera.Unity.Common.Networking.Rest;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// When an answer tells that the server has new offers, asks the player component for them
    /// and raises OffersSynchronized with what it got. One synchronization runs at a time.
    /// </summary>
    public sealed class OffersSynchronizationHandler : IOffersSynchronizationHandler
    {
        private bool isSynchronizing;

        public event Action<OffersEventArgs> OffersSynchronized;

        /// <summary>
        /// The player component is looked up when needed, since it is built with this handler.
        /// </summary>
        public void Synchronize()
        {
            if (isSynchronizing)
            {
                return;
            }

            isSynchronizing = true;
            var playerComponent = GameContext.Game.ComponentContainer.GetComponent<IPlayerComponent>();
            var operation = playerComponent.SynchronizeOffers();
            operation.Succeeded += Operation_Succeeded;
            operation.Failed += Operation_Failed;
            operation.Send();
        }

        private void Operation_Succeeded(OffersEventArgs e)
        {
            isSynchronizing = false;

            var handler = OffersSynchronized;
            if (handler != null)
            {
                handler(e);
            }
        }

        private void Operation_Failed(Dranera.Unity.Common.Networking.ResponseErrorEventArgs e)
        {
            isSynchronizing = false;
            Logger.LogWarning(string.Format("Offers synchronization failed: {0}", e.Message), "NETWORKING");
        }
    }
}
