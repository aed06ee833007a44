/*
 * Declares soldier operations that each take an integer soldier id and return an IAsyncOperation,
 * so callers read results from that object rather than from a direct return value. Skill calls
 * also take a slot index and mostly yield SkillOperationEventArgs, while healing and training
 * calls yield SoldierOperationEventArgs.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using Dranera.Unity.Common.Core;

namespace Dranera.PocketTroopers
{
    public interface ISoldierComponent
    {
        IAsyncOperation<SkillOperationEventArgs> LevelUpSoldierSkill(int soldierId, int slotIndex);

        IAsyncOperation<SkillOperationEventArgs> UpSkillGrade(int soldierId, int slotIndex);

        IAsyncOperation<SkillOperationEventArgs> BuySoldierSkill(int soldierId, int slotIndex);

        IAsyncOperation<SkillOperationEventArgs> SellSoldierSkill(int soldierId, int slotIndex);

        /// <summary>
        /// Yields plain EventArgs, so no operation-specific data comes back with the result.
        /// </summary>
        IAsyncOperation<EventArgs> ChangeSoldierFighterStatus(int soldierId, bool isFighter);

        IAsyncOperation<SoldierOperationEventArgs> CompleteSoldierHealing(int soldierId);

        IAsyncOperation<SoldierOperationEventArgs> SynchronizeSoldierHealing(int soldierId);

        /// <summary>
        /// distribution maps each BaseParameter to an integer amount, the same shape that
        /// UseSoldierFreeTraining takes.
        /// </summary>
        IAsyncOperation<SoldierOperationEventArgs> TrainSoldier(int soldierId, IDictionary<BaseParameter, int> distribution);

        IAsyncOperation<SoldierOperationEventArgs> UseSoldierFreeTraining(int soldierId, IDictionary<BaseParameter, int> distribution);

        IAsyncOperation<SoldierOperationEventArgs> CompleteSoldierTraining(int soldierId);

        IAsyncOperation<SoldierOperationEventArgs> SynchronizeSoldierTraining(int soldierId);

        /// <summary>
        /// Unlike the other slot-indexed calls, this one yields ArmyEventArgs.
        /// </summary>
        IAsyncOperation<ArmyEventArgs> StartSkillEvolution(int soldierId, int slotIndex);
    }
}
