using System;
using System.Collections.Generic;

using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

/// <summary>
/// The player's state after an inbox notification was collected: balance, skill points and the
/// arsenal with its temporary skills.
/// </summary>
public class CollectNotificationEventArgs : EventArgs
{
    public CollectNotificationEventArgs(Money money, int skillPoints, ArsenalDTO arsenalData)
    {
        Money = money;
        SkillPoints = skillPoints;
        ArsenalData = arsenalData;
    }

    public Money Money { get; private set; }

    public int SkillPoints { get; private set; }

    public ArsenalDTO ArsenalData { get; private set; }

    public IEnumerable<TemporaryItemDTO<SkillData>> SkillTemporaryItems
    {
        get { return ArsenalData.TemporarySkills; }
    }
}
