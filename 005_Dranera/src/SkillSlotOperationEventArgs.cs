using System;

/// <summary>
/// Reply to collecting a temporary skill: the arsenal slot it was put in.
/// </summary>
public sealed class SkillSlotOperationEventArgs : EventArgs
{
    public SkillSlotOperationEventArgs(SkillSlot skillSlot)
    {
        this.SkillSlot = skillSlot;
    }

    public SkillSlot SkillSlot { get; private set; }
}
