/*
 * Result data for operations that return the player's Money balance and skill points, both set
 * once by the constructor; RefillResourceOperationEventArgs extends it.
 */
using System;

using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

public class PlayerResourcesOperationEventArgs : EventArgs
{
    public PlayerResourcesOperationEventArgs(Money balance, int skillPoints)
    {
        Balance = balance;
        SkillPoints = skillPoints;
    }

    public Money Balance {get; private set;}

    public int SkillPoints { get; private set; }
}
