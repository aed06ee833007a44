/// <summary>
/// Reasons a room operation failed, covering room ids, unlocking, upgrades and improvements.
/// </summary>
public enum RoomNetworkOperationFailureReason
{
	NotSpecified = 0,
	InvalidRoomId = 1,
	CannotUnlockRoom = 2,
	CannotUpgradeRoom = 3,
	InvalidRoomImprovementId = 4,
	CannotUpgradeRoomImprovement = 5
}
