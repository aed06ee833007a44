using Dranera.PocketTroopers.Logics;

/// <summary>
/// What a merge did, with copies of both slots as they were before it.
/// </summary>
public class SkillsMergeResult
{
    public SkillsMergeResult(SkillsMergeResultType type, SkillSlot sourceSlotPreviousState, SkillSlot destinationSlotPreviousState)
    {
        this.Type = type;
        this.SourceSlotPreviousState = sourceSlotPreviousState;
        this.DestinationSlotPreviousState = destinationSlotPreviousState;
    }

    public SkillsMergeResultType Type { get; private set; }

    public SkillSlot SourceSlotPreviousState { get; private set; }

    public SkillSlot DestinationSlotPreviousState { get; private set; }
}
