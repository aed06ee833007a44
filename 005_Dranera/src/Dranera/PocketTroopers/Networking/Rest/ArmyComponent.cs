/*
 * Builds REST operations for army, soldier and arsenal-skill actions. Each public method logs a
 * NETWORKING line, appends a fixed path to the current server URL, puts any id into the {0}
 * placeholder and returns a new operation object typed for its result. Every operation gets the
 * same three collaborators: the web client and failure handler kept by RestComponent, and the
 * offers synchronization handler kept here. The server URL is read from GameContext.Game on each
 * call, so it must be set before any method runs, and a later change affects only operations
 * created after it. No method here waits on or inspects the operation it returns.
 */
using System;
using System.Collections.Generic;

using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// Holds no per-request state, so one instance can create any number of operations in any
    /// order.
    /// </summary>
    public sealed class ArmyComponent : RestComponent, IArmyComponent
    {
        /// <summary>
        /// Shared by every operation this class creates; set once in the constructor and never
        /// reassigned.
        /// </summary>
        private readonly IOffersSynchronizationHandler offersSynchronizationHandler;

        /// <summary>
        /// Requiring the Pocket Troops handler type here, instead of the base handler type, is what
        /// the cast in PocketTroopsOperationsFailureHandler relies on.
        /// </summary>
        public ArmyComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
            : base(webClient, operationsFailureHandler)
        {
            // Checked at construction because the readonly field is later passed unchecked into
            // every operation.
            AssertUtils.NotNull(offersSynchronizationHandler, "offersSynchronizationHandler");
            this.offersSynchronizationHandler = offersSynchronizationHandler;
        }

        /// <summary>
        /// Casts the base handler back to the interface the operation constructors expect; the cast
        /// throws InvalidCastException if OperationsFailureHandler holds any other type.
        /// </summary>
        private IPocketTroopsOperationsFailureHandler PocketTroopsOperationsFailureHandler
        {
            get { return (IPocketTroopsOperationsFailureHandler)OperationsFailureHandler; }
        }

        /// <summary>
        /// Read through GameContext on every access rather than cached, so ServerUrl reflects
        /// whatever game instance is current when an operation is built.
        /// </summary>
        private Game Game
        {
            get { return GameContext.Game; }
        }

        public IAsyncOperation<ArmyEventArgs> SellSoldier(int id)
        {
            Logger.Log($"Create DELETE SOLDIER operation. Soldier id: {id}", "NETWORKING");
            // Worked example: with ServerUrl "S" and id 12, the next line produces
            // "S/api/army/soldiers/12/sell"; a negative id is formatted with its sign and is not
            // rejected here.
            var url = Game.ServerUrl + "/api/army/soldiers/{0}/sell";
            // ServerUrl becomes part of the format string, so a '{' or '}' in it makes
            // string.Format throw FormatException.
            var uri = string.Format(url, id);
            // Sent as POST, and the result is the army-level ArmyEventArgs, not a soldier-level
            // result.
            return new ArmyOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri, RequestType.POST);
        }

        /// <summary>
        /// Arsenal calls address a skill by slot index, not by skill id; selling, levelling and
        /// evolving the skill in slot n all share the prefix /api/army/arsenal/slots/n/.
        /// </summary>
        public IAsyncOperation<SkillOperationEventArgs> SellArsenalSkill(int slotIndex)
        {
            Logger.Log($"Create SELL ARSENAL SKILL operation. Skill slot id: {slotIndex}", "NETWORKING");
            var url = Game.ServerUrl + "/api/army/arsenal/slots/{0}/sellskill";
            var uri = string.Format(url, slotIndex);
            // No request type is passed here, so the HTTP verb is left to SellSkillOperation, as
            // it is for the other skill operations below.
            return new SellSkillOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        public IAsyncOperation<SkillOperationEventArgs> LevelUpArsenalSkill(int slotIndex)
        {
            Logger.Log($"Create UPGRADE ARSENAL SKILL operation. Skill slot id: {slotIndex}", "NETWORKING");
            var url = Game.ServerUrl + "/api/army/arsenal/slots/{0}/upskilllevel";
            var uri = string.Format(url, slotIndex);
            return new LevelUpSkillOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        /// <summary>
        /// The /gradeup endpoint is separate from /gradeup/start used by
        /// StartArsenalSkillEvolution; this one returns skill-level results, the start call
        /// army-level results.
        /// </summary>
        public IAsyncOperation<SkillOperationEventArgs> ArsenalSkillEvolution(int slotIndex)
        {
            Logger.Log($"Create ARSENAL SKILL EVOLUTION operation. Skill slot index: {slotIndex}", "NETWORKING");
            var url = Game.ServerUrl + "/api/army/arsenal/slots/{0}/gradeup";
            var uri = string.Format(url, slotIndex);
            return new SkillEvolutionOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        public IAsyncOperation<ArmyEventArgs> StartArsenalSkillEvolution(int slotIndex)
        {
            Logger.Log($"Create ARSENAL SKILL EVOLUTION START operation. Skill slot index: {slotIndex}", "NETWORKING");
            var url = Game.ServerUrl + "/api/army/arsenal/slots/{0}/gradeup/start";
            var uri = string.Format(url, slotIndex);
            return new ArmyOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri, RequestType.POST);
        }

        /// <summary>
        /// Takes no argument, so the URL is used without formatting; the result is player-level
        /// rather than army-level.
        /// </summary>
        public IAsyncOperation<PlayerEventArgs> UnlockArsenalExtraSlots()
        {
            Logger.Log($"Create UNLOCK ARSENAL EXTRA SLOTS operation.", "NETWORKING");
            var url = Game.ServerUrl + "/api/army/arsenal/slots/unlockextra";
            return new UnlockArsenalExtraSlotsOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }

        /// <summary>
        /// Only the soldier id goes into the path, which sits under /api/soldiers rather than
        /// /api/army. Both skill sequences are passed on unchanged; this method does not enumerate
        /// them, so a lazy sequence runs only when the operation reads it.
        /// </summary>
        public IAsyncOperation<EventArgs> SynchronizeSkills(int soldierId, IEnumerable<SkillSlot> soldierSkills, IEnumerable<SkillSlot> arsenalSkills)
        {
            Logger.Log($"Create SYNCHRONIZE  SKILL operation. Soldier ID: {soldierId}", "NETWORKING");
            var url = Game.ServerUrl + "/api/soldiers/{0}/skills/synchronize";
            var uri = string.Format(url, soldierId);
            return new SynchronizeSoldierSkillsOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri, soldierSkills, arsenalSkills);
        }

        public IAsyncOperation<SkillSlotOperationEventArgs> CollectArsenalTemporarySkill(int skillIndex)
        {
            Logger.Log($"Create COLLECT ARSENAL TEMPORARY SKILL operation. Skill index: {skillIndex}", "NETWORKING");
            var url = Game.ServerUrl + "/api/army/arsenal/temporary/{0}/collect";
            var uri = string.Format(url, skillIndex);
            return new CollectArsenalTemporarySkillOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        /// <summary>
        /// The indices array is passed by reference and not copied here, so changing it while the
        /// operation may still read it changes what the operation sees.
        /// </summary>
        public IAsyncOperation<EventArgs> SynchronizeSoldiersIndices(int[] indices)
        {
            Logger.Log($"Create SYNCHRONIZE SOLDIERS INDICES operation.", "NETWORKING");
            var url = Game.ServerUrl + "/api/army/squad/synchronize";
            return new SynchronizeSoldiersIndicesOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url, indices);
        }

        /// <summary>
        /// Uses the /api/soldiers prefix like SynchronizeSkills and returns a result type specific
        /// to training reset.
        /// </summary>
        public IAsyncOperation<ResetTrainingsOperationEventArgs> ResetSoldierTraining(int soldierId)
        {
            Logger.Log($"Create Reset Soldier Training operation. Soldier ID: {soldierId}", "NETWORKING");
            var url = Game.ServerUrl + "/api/soldiers/{0}/training/reset";
            var uri = string.Format(url, soldierId);
            return new ResetSoldierTrainingOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        public IAsyncOperation<SoldierOperationEventArgs> LevelUpSoldier(int id)
        {
            Logger.Log($"Create LEVEL UP SOLDIER operation. Soldier id: {id}", "NETWORKING");
            var url = Game.ServerUrl + "/api/army/soldiers/{0}/levelup";
            var uri = string.Format(url, id);
            return new SoldierOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri, RequestType.POST);
        }

        /// <summary>
        /// Level-up and grade-up share SoldierOperation and POST and differ only in the last path
        /// segment.
        /// </summary>
        public IAsyncOperation<SoldierOperationEventArgs> GradeUpSoldier(int id)
        {
            Logger.Log($"Create GRADE UP SOLDIER operation. Soldier id: {id}", "NETWORKING");
            var url = Game.ServerUrl + "/api/army/soldiers/{0}/gradeup";
            var uri = string.Format(url, id);
            return new SoldierOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri, RequestType.POST);
        }

        /// <summary>
        /// Targets one soldier and returns EvolutionEventArgs, while CompleteEvolution and
        /// SynchronizeEvolution act on /api/army/evolution with no soldier id and return army-level
        /// results.
        /// </summary>
        public IAsyncOperation<EvolutionEventArgs> StartSoldierEvolution(int soldierId)
        {
            Logger.Log($"Create Synchronize Evolution operation.", "NETWORKING");
            var url = Game.ServerUrl + "/api/army/soldiers/{0}/gradeup/start";
            var uri = string.Format(url, soldierId);
            return new EvolutionOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri, RequestType.POST);
        }

        public IAsyncOperation<ArmyEventArgs> CompleteEvolution()
        {
            Logger.Log($"Create Complete Evolution operation.", "NETWORKING");
            var url = Game.ServerUrl + "/api/army/evolution/complete";
            return new ArmyOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url, RequestType.POST);
        }

        public IAsyncOperation<ArmyEventArgs> SynchronizeEvolution()
        {
            Logger.Log($"Create Synchronize Evolution operation.", "NETWORKING");
            var url = Game.ServerUrl + "/api/army/evolution/synchronize";
            // Unlike CompleteEvolution, no RequestType is passed, so ArmyOperation's own default
            // verb applies.
            return new ArmyOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }
    }
}
