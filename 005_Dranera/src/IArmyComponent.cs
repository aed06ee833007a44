/*
 * Asynchronous army operations over soldiers and the arsenal: selling, levelling, grading up,
 * evolution and skill syncing. Soldiers are keyed by int id and arsenal skills by slot index.
 */
using System;
using System.Collections.Generic;
using Dranera.Unity.Common.Core;

public interface IArmyComponent
{
    IAsyncOperation<ArmyEventArgs> SellSoldier(int id);

    IAsyncOperation<SkillOperationEventArgs> SellArsenalSkill(int slotIndex);

    IAsyncOperation<SkillOperationEventArgs> LevelUpArsenalSkill(int slotIndex);

    IAsyncOperation<SkillOperationEventArgs> ArsenalSkillEvolution(int slotIndex);

    IAsyncOperation<PlayerEventArgs> UnlockArsenalExtraSlots();

    /// <summary>
    /// Takes both the soldier's and the arsenal's slot lists in one call and completes with plain
    /// EventArgs, so no updated state comes back through the result.
    /// </summary>
    IAsyncOperation<EventArgs> SynchronizeSkills(
        int soldierId,
        IEnumerable<SkillSlot> soldierSkills,
        IEnumerable<SkillSlot> arsenalSkills);

    IAsyncOperation<SkillSlotOperationEventArgs> CollectArsenalTemporarySkill(int skillIndex);

    /// <summary>
    /// Takes the whole set of new soldier indices as one array.
    /// </summary>
    IAsyncOperation<EventArgs> SynchronizeSoldiersIndices(int[] newIndices);

    IAsyncOperation<ResetTrainingsOperationEventArgs> ResetSoldierTraining(int soldierId);

    IAsyncOperation<SoldierOperationEventArgs> LevelUpSoldier(int id);

    IAsyncOperation<SoldierOperationEventArgs> GradeUpSoldier(int id);

    IAsyncOperation<EvolutionEventArgs> StartSoldierEvolution(int soldierId);

    IAsyncOperation<ArmyEventArgs> SynchronizeEvolution();

    IAsyncOperation<ArmyEventArgs> CompleteEvolution();

    IAsyncOperation<ArmyEventArgs> StartArsenalSkillEvolution(int slotIndex);
}
