using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

/// <summary>
/// Reply to an army operation: the army and the arsenal slots as the server now has them, and the
/// player's new money and skill points.
/// </summary>
public sealed class ArmyEventArgs : EventArgs
{
    public ArmyEventArgs(ArmyData armyData, IList<SkillSlot> arsenalSlots, Money money, int skillPoints)
    {
        this.ArmyData = armyData;
        this.ArsenalSlots = arsenalSlots;
        this.Money = money;
        this.SkillPoints = skillPoints;
    }

    public ArmyData ArmyData { get; private set; }

    public IList<SkillSlot> ArsenalSlots { get; private set; }

    public Money Money { get; private set; }

    public int SkillPoints { get; private set; }
}
