/// <summary>
/// Reasons getting an opponent failed; the values are spaced apart, not consecutive.
/// </summary>
public enum GetOpponentFailureReason
{
	NotSpecified = 0,
	RequestNotAuthorized = 10,
	NoOpponentsFound = 40,
	OpponentHasShield = 41
}
