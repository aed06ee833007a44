using System;

/// <summary>
/// A skill view dragged from one slot and dropped on a target.
/// </summary>
public class SkillDroppedEventArgs : EventArgs
{
    public SkillDroppedEventArgs(SkillView droppedSkillView, int droppedSkillSlotIndex, SkillViewDropTarget dropTarget, int destinationSlotIndex)
    {
        DroppedSkillView = droppedSkillView;
        DroppedSkillSlotIndex = droppedSkillSlotIndex;
        DropTarget = dropTarget;
        DestinationSlotIndex = destinationSlotIndex;
    }

    public SkillView DroppedSkillView { get; private set; }

    public int DroppedSkillSlotIndex { get; private set; }

    public SkillViewDropTarget DropTarget { get; private set; }

    public int DestinationSlotIndex { get; private set; }
}
