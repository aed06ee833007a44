using Dranera.PocketTroopers.Common;

/// <summary>
/// One place for a skill, in a soldier's inventory or in the arsenal. Indexes are unique across
/// both: arsenal slots start at Constants.ArsenalSlotsStartIndex. Putting a skill in a slot also
/// points the skill back at the slot.
/// </summary>
public class SkillSlot
{
    private Skill skill;

    public SkillSlot(int index, Skill skill, SlotState state)
    {
        this.Index = index;
        this.State = state;
        this.Skill = skill;
    }

    public int Index { get; private set; }

    public SlotState State { get; private set; }

    public Skill Skill
    {
        get
        {
            return this.skill;
        }

        set
        {
            this.skill = value;
            if (this.skill != null)
            {
                this.skill.SkillSlot = this;
            }
        }
    }

    public bool IsLocked
    {
        get
        {
            return this.State == SlotState.Locked;
        }
    }

    /// <summary>
    /// A detached copy of the slot and of its skill, kept as the slot's state before a change.
    /// </summary>
    public SkillSlot Copy()
    {
        var copy = new SkillSlot(this.Index, null, this.State);
        copy.skill = this.skill == null ? null : this.skill.Copy();
        return copy;
    }
}
