/// <summary>
/// Reasons a revenge attempt failed, including a missing battle or an opponent's shield.
/// </summary>
public enum TakeRevengeFailureReason
{
	NotSpecified = 0,
	BattleNotFound = 10,
	CannotInitiateBattle = 20,
	CannotTakeRevenge = 30,
	OpponentHasShield = 50
}
