/*
 * Turns recruitment-field requests into operation objects aimed at the server. Each public method
 * logs the request under the NETWORKING tag and builds the endpoint from the current game's server
 * URL plus a fixed path. It then hands the shared web client, failure handler and offers
 * synchronization handler to a new operation. Because the URL is built at call time, a change to
 * Game.ServerUrl affects only operations created afterwards.
 */
using Dranera.PocketTroopers.Common;
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// Builds the recruitment field's operations: recruiting a rookie and getting new rookies.
    /// Each method only forms the URL and returns a new operation; nothing here reads the reply.
    /// </summary>
    public sealed class RecruitmentFieldComponent : RestComponent, IRecruitmentFieldComponent
    {
        /// <summary>
        /// Passed unchanged to every operation this class creates; the constructor checks it with
        /// AssertUtils.NotNull before storing it.
        /// </summary>
        private readonly IOffersSynchronizationHandler offersSynchronizationHandler;

        public RecruitmentFieldComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
            : base(webClient, operationsFailureHandler)
        {
            AssertUtils.NotNull(offersSynchronizationHandler, "offersSynchronizationHandler");
            this.offersSynchronizationHandler = offersSynchronizationHandler;
        }

        /// <summary>
        /// The constructor accepts only an IPocketTroopsOperationsFailureHandler and hands that
        /// same value to the base, so this cast expects to get back the narrower type the
        /// operations take.
        /// </summary>
        private IPocketTroopsOperationsFailureHandler PocketTroopsOperationsFailureHandler
        {
            get { return (IPocketTroopsOperationsFailureHandler)OperationsFailureHandler; }
        }

        /// <summary>
        /// Read from GameContext on every use, not cached, so each URL reflects the game current at
        /// that call.
        /// </summary>
        private Game Game
        {
            get { return GameContext.Game; }
        }

        public IAsyncOperation<SoldierOperationEventArgs> RecruitSoldier(int index)
        {
            Logger.Log($"Create RECRUIT SOLDIER operation. Rookie index: {index}", "NETWORKING");
            // Example: index 2 gives <ServerUrl>/api/army/recruitingfield/rookies/2/recruit.
            var uri = string.Format(Game.ServerUrl + "/api/army/recruitingfield/rookies/{0}/recruit", index);
            return new CreateSoldierOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        /// <summary>
        /// The generation type goes into the path by name, e.g. ".../rookies/generate/Paid".
        /// </summary>
        public IAsyncOperation<RecruitmentFieldEventArgs> GenerateRookies(RookiesGenerationType rookiesGenerationType)
        {
            Logger.Log($"Create GENERATE ROOKIES operation. Type: {rookiesGenerationType}", "NETWORKING");
            var uri = string.Format(Game.ServerUrl + "/api/army/recruitingfield/rookies/generate/{0}", rookiesGenerationType);
            return new GenerateRookiesOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        public IAsyncOperation<SynchronizeRookiesEventArgs> SynchronizeRookies()
        {
            Logger.Log($"Create SYNCHRONIZE ROOKIES operation.", "NETWORKING");
            // This endpoint takes no parameters, so the URL is plain concatenation with no
            // string.Format step.
            var url = Game.ServerUrl + "/api/army/recruitingfield/synchronize";
            return new SynchronizeRookiesOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }
    }
}
