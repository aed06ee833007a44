using Dranera.PocketTroopers.Communication.DataTransferObjects;

/// <summary>
/// A friend's soldiers, as the server sent them.
/// </summary>
public class FriendSoldiersData
{
    public FriendSoldiersData(SoldierDTO[] soldiers)
    {
        Soldiers = soldiers;
    }

    public SoldierDTO[] Soldiers { get; private set; }
}
