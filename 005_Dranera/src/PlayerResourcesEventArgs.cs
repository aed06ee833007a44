using System;
using Dranera.PocketTroopers.Common;

/// <summary>
/// The player's resources after an operation, as the server counted them.
/// </summary>
public class PlayerResourcesEventArgs : EventArgs
{
    public PlayerResourcesEventArgs(Money money, int skillPoints)
        : this(money, skillPoints, 0)
    {
    }

    public PlayerResourcesEventArgs(Money money, int skillPoints, int soldierXP)
    {
        Money = money;
        SkillPoints = skillPoints;
        SoldierXP = soldierXP;
    }

    public Money Money { get; private set; }

    public int SkillPoints { get; private set; }

    public int SoldierXP { get; private set; }
}
