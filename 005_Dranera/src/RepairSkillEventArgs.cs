using System;

/// <summary>
/// A broken skill the player asked to repair, and the soldier who carries it.
/// </summary>
public class RepairSkillEventArgs : EventArgs
{
    public RepairSkillEventArgs(int solderId, Skill skill)
    {
        SolderId = solderId;
        Skill = skill;
    }

    public int SolderId { get; private set; }

    public Skill Skill { get; private set; }
}
