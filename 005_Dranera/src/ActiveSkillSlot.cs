using Dranera.PocketTroopers.Common;

/// <summary>
/// A soldier's slot whose skill is in use in battle (the server's SkillSlotDTO.ForActive).
/// </summary>
public class ActiveSkillSlot : SkillSlot
{
    public ActiveSkillSlot(int index, Skill skill, SlotState state)
        : base(index, skill, state)
    {
    }
}
