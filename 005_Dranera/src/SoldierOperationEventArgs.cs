using System;
using Dranera.PocketTroopers.Common;

/// <summary>
/// Reply to a soldier operation: the soldier as the server now has it and the player's new money
/// and skill points (and soldier experience).
/// </summary>
public class SoldierOperationEventArgs : EventArgs
{
    public SoldierOperationEventArgs(SoldierData soldierData, Money money, int skillPoints)
    {
        this.SoldierData = soldierData;
        this.Money = money;
        this.SkillPoints = skillPoints;
    }

    public SoldierOperationEventArgs(SoldierData soldierData, Money money, int skillPoints, int soldierXP)
        : this(soldierData, money, skillPoints)
    {
        this.SoldierXP = soldierXP;
    }

    public SoldierData SoldierData { get; private set; }

    public Money Money { get; private set; }

    public int SkillPoints { get; private set; }

    /// <summary>
    /// The player's soldier experience, from the replies that carry it (SoldierOperation's).
    /// </summary>
    public int SoldierXP { get; private set; }
}
