namespace Dranera.PocketTroopers.Common
{
	/// <summary>
	/// Represents a bonus applied to player reward.
	/// </summary>
	public class PlayerRewardBonus
	{
		/// <summary>
		/// Creates an instance of PlayerRewardBonus.
		/// </summary>
		public PlayerRewardBonus(PlayerReward bonusAmount)
		{
			// The reward is kept by reference, not copied.
			BonusAmount = bonusAmount;
		}

		/// <summary>
		/// Protected so derived bonuses can offer their own parameterless constructors.
		/// </summary>
		protected PlayerRewardBonus()
		{
		}

		/// <summary>
		/// The reward amount in the bonus.
		/// </summary>
		public PlayerReward BonusAmount { get; private set; }
	}
}
