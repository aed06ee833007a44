/*
 * Builds the military base requests: unlocking a room, upgrading a room improvement, and emptying
 * the strong box. Each method logs under "NETWORKING", forms a path under /api/militarybase from
 * Game.ServerUrl, and returns a new operation. Every operation shares the web client, the failure
 * handler and the offers synchronization handler given to the constructor.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Utils;
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// Military base requests: unlocking a room, upgrading an improvement and emptying the strong
    /// box. Rooms and improvements go into the path by name.
    /// </summary>
    public sealed class MilitaryBaseComponent : RestComponent, IMilitaryBaseComponent
    {
        /// <summary>
        /// Only passed on to the operations built here.
        /// </summary>
        private readonly IOffersSynchronizationHandler offersSynchronizationHandler;

        public MilitaryBaseComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
            : base(webClient, operationsFailureHandler)
        {
            // Checked once here, because every operation built later receives this handler.
            AssertUtils.NotNull(offersSynchronizationHandler, "offersSynchronizationHandler");
            this.offersSynchronizationHandler = offersSynchronizationHandler;
        }

        private IPocketTroopsOperationsFailureHandler PocketTroopsOperationsFailureHandler
        {
            // Relies on OperationsFailureHandler being the IPocketTroopsOperationsFailureHandler
            // given to the constructor; the explicit cast throws InvalidCastException if it is
            // not.
            get { return (IPocketTroopsOperationsFailureHandler)OperationsFailureHandler; }
        }

        private Game Game
        {
            // Read on each access, so every operation uses the ServerUrl current when it is
            // created.
            get { return GameContext.Game; }
        }

        public IAsyncOperation<RoomUnlockedEventArgs> UnlockRoom(RoomName roomName)
        {
            Logger.Log($"Create UNLOCK ROOM operation. Room: {roomName}", "NETWORKING");
            // The server address is joined before formatting, and the room enum is written by its
            // member name, giving ".../rooms/{room}/unlock".
            var url = string.Format(Game.ServerUrl + "/api/militarybase/rooms/{0}/unlock", roomName);
            return new UnlockRoomOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }

        public IAsyncOperation<ImprovementUpgradeSucceededEventArgs> UpgradeRoomImprovement(RoomImprovementName improvementName)
        {
            Logger.Log($"Create UPGRADE ROOM IMPROVEMENT operation. Improvement: {improvementName}", "NETWORKING");
            var url = string.Format(Game.ServerUrl + "/api/militarybase/improvements/{0}/upgrade", improvementName);
            // The improvement name goes both into the path and into the operation itself, so the
            // operation keeps which improvement it upgrades.
            return new UpgradeRoomImprovementOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, improvementName, url);
        }

        public IAsyncOperation<CleanStrongBoxEventArgs> CleanStrongBox()
        {
            Logger.Log("Create CLEAN STRONG BOX operation.", "NETWORKING");
            // Takes no arguments; the fixed path names the single strong box.
            var url = Game.ServerUrl + "/api/militarybase/strongbox/clean";
            return new CleanStrongBoxOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }
    }
}
