/// <summary>
/// What a dragged skill view was dropped on.
/// </summary>
public enum SkillViewDropTarget
{
    Skill,
    Slot,
    SkillsGrid,
    Emptiness
}
