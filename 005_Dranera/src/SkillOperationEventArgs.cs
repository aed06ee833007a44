using System;
using Dranera.PocketTroopers.Common;

/// <summary>
/// Reply to a skill operation: the changed slot and the player's new money and skill points.
/// </summary>
public sealed class SkillOperationEventArgs : EventArgs
{
    public SkillOperationEventArgs(SkillSlot skillSlot, Money money, int skillPoints)
    {
        this.SkillSlot = skillSlot;
        this.Money = money;
        this.SkillPoints = skillPoints;
    }

    public SkillSlot SkillSlot { get; private set; }

    public Money Money { get; private set; }

    public int SkillPoints { get; private set; }
}
