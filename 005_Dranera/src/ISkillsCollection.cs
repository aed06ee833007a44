using System;
using System.Collections.Generic;

public interface ISkillsCollection
{
    event Action Changed;

    /// <summary>
    /// SkillMerged carries merge details; Changed and SkillEquipped carry none, so their handlers
    /// reread the collection.
    /// </summary>
    event Action<SkillMergeEventArgs> SkillMerged;

    event Action SkillEquipped;

    SkillSlot this[int slotIndex] { get; }

    bool IsStateChanged { get; set; }

    IList<SkillSlot> SkillSlots { get; }

    IList<Skill> Skills { get; }

    int[] SlotsWaitingForSkill { get; }

    /// <summary>
    /// TryMoveSkill reports failure by returning false, Merge returns a result object, and
    /// SwapSkills returns nothing.
    /// </summary>
    bool TryMoveSkill(SkillSlot from, SkillSlot to);

    SkillsMergeResult Merge(SkillSlot sourceSkillSlot, SkillSlot destinationSkillSlot);

    /// <summary>
    /// Swaps the skills.
    /// </summary>
    /// <param name="slot1">Slot 1.</param>
    /// <param name="slot2">Slot 2.</param>
    void SwapSkills(SkillSlot slot1, SkillSlot slot2);

    bool IsSlotEmpty(int slotIndex);

    /// <summary>
    /// Update table with skills.
    /// </summary>
    /// <param name="skillSlots">Skills slots.</param>
    void Update(IList<SkillSlot> skillSlots);

    /// <summary>
    /// Update one slot with skills.
    /// </summary>
    /// <returns>Update skill slot.</returns>
    /// <param name="updateSource">Source skill slot for update.</param>
    SkillSlot UpdateSlot(SkillSlot updateSource);

    /// <summary>
    /// Update one skill in skills collection.
    /// </summary>
    /// <returns>Update skill slot.</returns>
    /// <param name="updateSource">Source skill for update.</param>
    SkillSlot UpdateSkill(SkillSlot updateSource);
}
