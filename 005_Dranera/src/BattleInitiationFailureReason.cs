/// <summary>
/// Reasons a battle start failed, numbered in steps of ten from NotSpecified.
/// </summary>
public enum BattleInitiationFailureReason
{
	NotSpecified = 0,
	CannotInitiateBattle = 10,
	PlayerNotFound = 20,
	OpponentHasShield = 30
}
