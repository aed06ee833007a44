/*
 * Base operations: unlock a room, upgrade one room improvement, and clean the strong box, each
 * asynchronous with its own result type.
 */
using Dranera.PocketTroopers.Common;
using Dranera.Unity.Common.Core;

public interface IMilitaryBaseComponent
{
    IAsyncOperation<RoomUnlockedEventArgs> UnlockRoom(RoomName roomName);

    IAsyncOperation<ImprovementUpgradeSucceededEventArgs> UpgradeRoomImprovement(RoomImprovementName improvementName);

    IAsyncOperation<CleanStrongBoxEventArgs> CleanStrongBox();
}
