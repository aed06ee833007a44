/*
 * Maps each soldier action to a server endpoint and a ready-to-run operation. The soldier id, and
 * for skill actions the slot index, are formatted into a path under /api/soldiers/. Each request
 * is logged under NETWORKING, and the shared web client, failure handler and offers
 * synchronization handler go to the operation. Most actions have their own operation type; buying
 * a skill, completing healing and starting skill evolution instead use the generic SkillOperation,
 * SoldierOperation and ArmyOperation with RequestType.POST given here. Values that don't belong in
 * the path, the fighter flag and the training distribution, are handed to the operation.
 */
using System;
using System.Collections.Generic;

using Dranera.PocketTroopers.Common;
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// Builds one operation per soldier request: its skills, healing, training and squad place.
    /// Each method only forms the URL and returns a new operation; nothing here reads the reply.
    /// </summary>
    public sealed class SoldierComponent : RestComponent, ISoldierComponent
    {
        /// <summary>
        /// Shared by every operation this class creates; it is checked with AssertUtils.NotNull in
        /// the constructor before being stored.
        /// </summary>
        private readonly IOffersSynchronizationHandler offersSynchronizationHandler;

        public SoldierComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
            : base(webClient, operationsFailureHandler)
        {
            AssertUtils.NotNull(offersSynchronizationHandler, "offersSynchronizationHandler");
            this.offersSynchronizationHandler = offersSynchronizationHandler;
        }

        /// <summary>
        /// The constructor only accepts an IPocketTroopsOperationsFailureHandler and passes that
        /// value to the base, so this cast expects to recover the narrower type the operations
        /// take.
        /// </summary>
        private IPocketTroopsOperationsFailureHandler PocketTroopsOperationsFailureHandler
        {
            get { return (IPocketTroopsOperationsFailureHandler)OperationsFailureHandler; }
        }

        /// <summary>
        /// Read from GameContext on each use, so every URL uses the server address current at the
        /// time of the call.
        /// </summary>
        private Game Game
        {
            get { return GameContext.Game; }
        }

        public IAsyncOperation<SkillOperationEventArgs> LevelUpSoldierSkill(int soldierId, int slotIndex)
        {
            Logger.Log($"Create LEVEL UP SOLDIER SKILL operation. Soldier id: {soldierId}, slot index: {slotIndex}", "NETWORKING");
            // Example: soldier 12, slot 0 gives
            // <ServerUrl>/api/soldiers/12/skills/slots/0/upskilllevel.
            var uri = string.Format(Game.ServerUrl + "/api/soldiers/{0}/skills/slots/{1}/upskilllevel", soldierId, slotIndex);
            return new LevelUpSkillOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        public IAsyncOperation<SkillOperationEventArgs> UpSkillGrade(int soldierId, int slotIndex)
        {
            Logger.Log($"Create SOLDIER SKILL EVOLUTION operation. Soldier id: {soldierId}, slot index: {slotIndex}", "NETWORKING");
            // Shares the gradeup path with StartSkillEvolution, which adds /start. This call
            // returns SkillOperationEventArgs; that one returns ArmyEventArgs.
            var uri = string.Format(Game.ServerUrl + "/api/soldiers/{0}/skills/slots/{1}/gradeup", soldierId, slotIndex);
            return new SkillEvolutionOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        public IAsyncOperation<SkillOperationEventArgs> BuySoldierSkill(int soldierId, int slotIndex)
        {
            Logger.Log($"Create BUY SOLDIER SKILL operation. Soldier id: {soldierId}, slot index: {slotIndex}", "NETWORKING");
            var uri = string.Format(Game.ServerUrl + "/api/soldiers/{0}/skills/slots/{1}/buy", soldierId, slotIndex);
            // Has no dedicated operation type; the generic SkillOperation is told to POST.
            return new SkillOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri, RequestType.POST);
        }

        public IAsyncOperation<SkillOperationEventArgs> SellSoldierSkill(int soldierId, int slotIndex)
        {
            Logger.Log($"Create SELL SOLDIER SKILL operation. Soldier id: {soldierId}, slot index: {slotIndex}", "NETWORKING");
            var uri = string.Format(Game.ServerUrl + "/api/soldiers/{0}/skills/slots/{1}/sellskill", soldierId, slotIndex);
            return new SellSkillOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        /// <summary>
        /// Repairs a broken skill for a price (master repair).
        /// </summary>
        public IAsyncOperation<SkillOperationEventArgs> RepairSkill(int soldierId, int slotIndex)
        {
            Logger.Log($"Create REPAIR SKILL operation. Soldier id: {soldierId}, slot index: {slotIndex}", "NETWORKING");
            // Master and free repair share the slot path; the free one only adds /free and uses
            // its own operation type.
            var uri = string.Format(Game.ServerUrl + "/api/soldiers/{0}/skills/slots/{1}/repair", soldierId, slotIndex);
            return new RepairSkillOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        /// <summary>
        /// Repairs a broken skill for free at the cost of a level (self repair).
        /// </summary>
        public IAsyncOperation<SkillOperationEventArgs> FreeRepairSkill(int soldierId, int slotIndex)
        {
            Logger.Log($"Create FREE REPAIR SKILL operation. Soldier id: {soldierId}, slot index: {slotIndex}", "NETWORKING");
            var uri = string.Format(Game.ServerUrl + "/api/soldiers/{0}/skills/slots/{1}/repair/free", soldierId, slotIndex);
            return new FreeRepairSkillOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        public IAsyncOperation<EventArgs> ChangeSoldierFighterStatus(int soldierId, bool isFighter)
        {
            Logger.Log($"Create CHANGE SOLDIER FIGHTER STATUS operation. Soldier id: {soldierId}, fighter: {isFighter}", "NETWORKING");
            // Only the soldier id is in the path. isFighter goes to the operation and is the only
            // thing that tells setting the status apart from clearing it.
            var uri = string.Format(Game.ServerUrl + "/api/soldiers/{0}/fighter", soldierId);
            return new ChangeSoldierFighterStatusOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri, isFighter);
        }

        public IAsyncOperation<SoldierOperationEventArgs> CompleteSoldierHealing(int soldierId)
        {
            Logger.Log($"Create COMPLETE SOLDIER HEALING operation. Soldier id: {soldierId}", "NETWORKING");
            var uri = string.Format(Game.ServerUrl + "/api/soldiers/{0}/healing/complete", soldierId);
            // Uses the generic SoldierOperation with POST, the way skill buying uses
            // SkillOperation.
            return new SoldierOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri, RequestType.POST);
        }

        public IAsyncOperation<SoldierOperationEventArgs> SynchronizeSoldierHealing(int soldierId)
        {
            Logger.Log($"Create SYNCHRONIZE SOLDIER HEALING operation. Soldier id: {soldierId}", "NETWORKING");
            var uri = string.Format(Game.ServerUrl + "/api/soldiers/{0}/healing/synchronize", soldierId);
            // Healing and training each have a complete and a synchronize endpoint under the
            // soldier's path, handled by distinct operation types.
            return new SynchronizeSoldierHealingOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        public IAsyncOperation<SoldierOperationEventArgs> TrainSoldier(int soldierId, IDictionary<BaseParameter, int> distribution)
        {
            Logger.Log($"Create TRAIN SOLDIER operation. Soldier id: {soldierId}", "NETWORKING");
            var uri = string.Format(Game.ServerUrl + "/api/soldiers/{0}/training", soldierId);
            // The distribution is neither logged nor put in the path; it goes to the operation as
            // given.
            return new TrainSoldierOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri, distribution);
        }

        public IAsyncOperation<SoldierOperationEventArgs> UseSoldierFreeTraining(int soldierId, IDictionary<BaseParameter, int> distribution)
        {
            Logger.Log($"Create USE SOLDIER FREE TRAINING operation. Soldier id: {soldierId}", "NETWORKING");
            var uri = string.Format(Game.ServerUrl + "/api/soldiers/{0}/training/free", soldierId);
            // Uses the same operation type as TrainSoldier; only the /free suffix on the URL
            // separates free training from paid training.
            return new TrainSoldierOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri, distribution);
        }

        public IAsyncOperation<SoldierOperationEventArgs> CompleteSoldierTraining(int soldierId)
        {
            Logger.Log($"Create COMPLETE SOLDIER TRAINING operation. Soldier id: {soldierId}", "NETWORKING");
            var uri = string.Format(Game.ServerUrl + "/api/soldiers/{0}/training/complete", soldierId);
            return new CompleteSoldierTrainingOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        public IAsyncOperation<SoldierOperationEventArgs> SynchronizeSoldierTraining(int soldierId)
        {
            Logger.Log($"Create SYNCHRONIZE SOLDIER TRAINING operation. Soldier id: {soldierId}", "NETWORKING");
            // Mirrors SynchronizeSoldierHealing with training in place of healing in both the path
            // and the operation type.
            var uri = string.Format(Game.ServerUrl + "/api/soldiers/{0}/training/synchronize", soldierId);
            return new SynchronizeSoldierTrainingOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        public IAsyncOperation<ArmyEventArgs> StartSkillEvolution(int soldierId, int slotIndex)
        {
            Logger.Log($"Create SOLDIER SKILL EVOLUTION START operation. Soldier id: {soldierId}, slot index: {slotIndex}", "NETWORKING");
            var uri = string.Format(Game.ServerUrl + "/api/soldiers/{0}/skills/slots/{1}/gradeup/start", soldierId, slotIndex);
            // Returns ArmyEventArgs rather than skill args, through the generic ArmyOperation with
            // POST. UpSkillGrade, by contrast, calls the same path without /start.
            return new ArmyOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri, RequestType.POST);
        }
    }
}
