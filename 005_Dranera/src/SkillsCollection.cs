using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common.Utils;
using Dranera.PocketTroopers.Logics;

/// <summary>
/// The skill slots of one owner (a soldier or the arsenal). Moves and swaps work on the slots
/// themselves, so a skill can go between two collections; each change marks the collection as
/// changed until the owner has synchronized it with the server.
/// </summary>
public class SkillsCollection : ISkillsCollection
{
    private readonly List<int> slotsWaitingForSkill = new List<int>();
    private IList<SkillSlot> skillSlots;

    public SkillsCollection(IList<SkillSlot> skillSlots)
    {
        this.skillSlots = skillSlots ?? new List<SkillSlot>();
    }

    public event Action Changed;

    public event Action<SkillMergeEventArgs> SkillMerged;

    public event Action SkillEquipped;

    public SkillSlot this[int slotIndex]
    {
        get
        {
            return this.skillSlots.FirstOrDefault(slot => slot.Index == slotIndex);
        }
    }

    public bool IsStateChanged { get; set; }

    public IList<SkillSlot> SkillSlots
    {
        get
        {
            return this.skillSlots;
        }
    }

    public IList<Skill> Skills
    {
        get
        {
            return this.skillSlots.Where(slot => slot.Skill != null).Select(slot => slot.Skill).ToList();
        }
    }

    /// <summary>
    /// Slots for which a skill was bought and the server's answer has not come yet.
    /// </summary>
    public int[] SlotsWaitingForSkill
    {
        get
        {
            return this.slotsWaitingForSkill.ToArray();
        }
    }

    public void AddSlotWaitingForSkill(int slotIndex)
    {
        this.slotsWaitingForSkill.Add(slotIndex);
    }

    public void RemoveSlotWaitingForSkill(int slotIndex)
    {
        this.slotsWaitingForSkill.Remove(slotIndex);
    }

    /// <summary>
    /// Only a skill that is not evolving goes, and only into an empty unlocked slot.
    /// </summary>
    public bool TryMoveSkill(SkillSlot from, SkillSlot to)
    {
        if (from == to || from.Skill == null || from.Skill.IsInEvolution || to.Skill != null || to.IsLocked)
        {
            return false;
        }

        to.Skill = from.Skill;
        from.Skill = null;
        this.OnStateChanged(to);
        return true;
    }

    /// <summary>
    /// The destination takes the source's points up to the top of its grade. All of them: the
    /// source slot empties (Full). Only part: the source keeps the rest, never falling below its
    /// own grade (Partial). A destination already at the top level of its grade must evolve first,
    /// unless its grade is the last (Partial, nothing moves). Different or evolving skills do not
    /// merge (Failed).
    /// </summary>
    public SkillsMergeResult Merge(SkillSlot sourceSkillSlot, SkillSlot destinationSkillSlot)
    {
        var sourcePreviousState = sourceSkillSlot.Copy();
        var destinationPreviousState = destinationSkillSlot.Copy();
        var source = sourceSkillSlot.Skill;
        var destination = destinationSkillSlot.Skill;

        if (destination == null || !destination.CanMerge(source))
        {
            return new SkillsMergeResult(SkillsMergeResultType.Failed, sourcePreviousState, destinationPreviousState);
        }

        if (destination.IsMaxLevelOnGrade)
        {
            var type = destination.Grade.IsLast() ? SkillsMergeResultType.Partial : SkillsMergeResultType.EvolutionRequired;
            return new SkillsMergeResult(type, sourcePreviousState, destinationPreviousState);
        }

        int total = destination.Weight + source.Weight;
        int maxWeight = destination.GetMaxWeightOnGrade();
        SkillsMergeResultType resultType;
        if (total <= maxWeight)
        {
            destination.Update(total, false);
            sourceSkillSlot.Skill = null;
            resultType = SkillsMergeResultType.Full;
        }
        else
        {
            int moved = Math.Min(maxWeight - destination.Weight, source.Weight - source.GetMinWeightOnGrade());
            if (moved > 0)
            {
                destination.Update(destination.Weight + moved, false);
                source.Update(source.Weight - moved, false);
            }

            resultType = SkillsMergeResultType.Partial;
        }

        this.IsStateChanged = true;
        if (this.SkillMerged != null)
        {
            this.SkillMerged(new SkillMergeEventArgs());
        }

        this.OnChanged();
        return new SkillsMergeResult(resultType, sourcePreviousState, destinationPreviousState);
    }

    public void SwapSkills(SkillSlot slot1, SkillSlot slot2)
    {
        var skill = slot1.Skill;
        slot1.Skill = slot2.Skill;
        slot2.Skill = skill;
        this.OnStateChanged(slot1);
        this.OnStateChanged(slot2);
    }

    public bool IsSlotEmpty(int slotIndex)
    {
        var slot = this[slotIndex];
        return slot == null || slot.Skill == null;
    }

    public void Update(IList<SkillSlot> skillSlots)
    {
        this.skillSlots = skillSlots ?? new List<SkillSlot>();
        this.IsStateChanged = false;
        this.OnChanged();
    }

    /// <summary>
    /// Puts the source's skill into the slot with the same index; null when there is no such slot.
    /// </summary>
    public SkillSlot UpdateSlot(SkillSlot updateSource)
    {
        var slot = this[updateSource.Index];
        if (slot != null)
        {
            slot.Skill = updateSource.Skill;
            this.OnChanged();
        }

        return slot;
    }

    /// <summary>
    /// Keeps the slot's skill object and takes the source's points and evolution state; a skill of
    /// another grade or name replaces it.
    /// </summary>
    public SkillSlot UpdateSkill(SkillSlot updateSource)
    {
        var slot = this[updateSource.Index];
        if (slot == null)
        {
            return null;
        }

        var source = updateSource.Skill;
        if (slot.Skill == null || source == null || slot.Skill.Name != source.Name || slot.Skill.Grade != source.Grade)
        {
            slot.Skill = source;
            this.OnChanged();
        }
        else
        {
            slot.Skill.Update(source.Weight, source.IsInEvolution);
        }

        return slot;
    }

    /// <summary>
    /// A skill placed in an active slot is equipped.
    /// </summary>
    private void OnStateChanged(SkillSlot changedSlot)
    {
        this.IsStateChanged = true;

        if (changedSlot is ActiveSkillSlot && changedSlot.Skill != null && this.SkillEquipped != null)
        {
            this.SkillEquipped();
        }

        this.OnChanged();
    }

    private void OnChanged()
    {
        var handler = this.Changed;
        if (handler != null)
        {
            handler();
        }
    }
}
