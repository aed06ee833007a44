/// <summary>
/// Names three reasons a battle start failed, with Other as zero.
/// </summary>
public enum BattleInitiateFailedReason
{
	Other = 0,
	OpponentHasShield = 1,
	CampaignIsActive = 2
}
