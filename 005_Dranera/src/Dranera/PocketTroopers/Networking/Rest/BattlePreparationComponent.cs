/*
 * Creates REST operations used while preparing a battle: healing or reviving a soldier, setting or
 * clearing an air strike target, and refilling the air strike, revive and healing stocks. Each
 * method logs, appends a path under /api/battles to the server URL read from GameContext.Game,
 * puts in a soldier id where one is needed, and returns a new operation built with the shared web
 * client, failure handler and offers synchronization handler. Every result is declared as plain
 * System.EventArgs, so callers get no typed payload from the return type.
 */
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// Unlike the other components in this namespace it is not sealed.
    /// </summary>
    public class BattlePreparationComponent : RestComponent, IBattlePreparationComponent
    {
        private readonly IOffersSynchronizationHandler offersSynchronizationHandler;

        public BattlePreparationComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
            : base(webClient, operationsFailureHandler)
        {
            // Checked once here; the readonly field is then passed into every operation without
            // further checks.
            AssertUtils.NotNull(offersSynchronizationHandler, "offersSynchronizationHandler");
            this.offersSynchronizationHandler = offersSynchronizationHandler;
        }

        /// <summary>
        /// Throws InvalidCastException if the base handler is not the Pocket Troops type the
        /// operation constructors take.
        /// </summary>
        private IPocketTroopsOperationsFailureHandler PocketTroopsOperationsFailureHandler
        {
            get { return (IPocketTroopsOperationsFailureHandler)OperationsFailureHandler; }
        }

        /// <summary>
        /// Looked up on each access, so operations always use the server URL of the current game.
        /// </summary>
        private Game Game
        {
            get { return GameContext.Game; }
        }

        public IAsyncOperation<System.EventArgs> HealSoldier(int soldierId)
        {
            Logger.Log($"Create heal battle soldier operation. Params: soldierId: {soldierId}", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/soldier/{0}/heal";
            // ServerUrl is part of the format string, so any brace in it makes string.Format throw
            // FormatException.
            var uri = string.Format(url, soldierId);
            return new HealBattleSoldierOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        public IAsyncOperation<System.EventArgs> ReanimateSoldier(int soldierId)
        {
            Logger.Log($"Create reanimate operation. Params: soldierId: {soldierId}", "NETWORKING");
            // Revival uses the /resurrect endpoint here, while its refill below uses
            // /resurrections/refill.
            var url = Game.ServerUrl + "/api/battles/soldier/{0}/resurrect";
            var uri = string.Format(url, soldierId);
            return new ReanimateBattleSoldierOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        public IAsyncOperation<System.EventArgs> SetAirStrike(int targetSoldierId)
        {
            Logger.Log($"Create set air strike operation, target: {targetSoldierId}", "NETWORKING");
            // The target soldier id is the only argument; worked example: with ServerUrl "S" and
            // id 5 the URI is "S/api/battles/target/5/airstrike".
            var url = Game.ServerUrl + "/api/battles/target/{0}/airstrike";
            var uri = string.Format(url, targetSoldierId);
            return new SetAirStrikeOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        public IAsyncOperation<System.EventArgs> ResetAirStrike()
        {
            Logger.Log($"Create reset air strike operation.", "NETWORKING");
            // Takes no target, so the URL is passed on unformatted.
            var url = Game.ServerUrl + "/api/battles/airstrike/reset";
            return new ResetAirStrikeOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }

        public IAsyncOperation<System.EventArgs> RefillAirStrike()
        {
            Logger.Log($"Create refill air strikes operation, target. ", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/airstrike/refill";
            return new RefillAirStrikesOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }

        public IAsyncOperation<System.EventArgs> RefillReanimations()
        {
            Logger.Log($"Create refill reanimations operation, target. ", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/resurrections/refill";
            // The three refill methods differ only in path and operation class and take no
            // arguments.
            return new RefillReanimationsOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }

        public IAsyncOperation<System.EventArgs> RefillHealings()
        {
            Logger.Log($"Create refill healings operation, target. ", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/healings/refill";
            return new RefillHealingsOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }
    }
}
