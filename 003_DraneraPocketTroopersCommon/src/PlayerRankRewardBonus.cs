namespace Dranera.PocketTroopers.Common
{
	/// <summary>
	/// Reward multiplier for a particular player rank.
	/// </summary>
	public class PlayerRankRewardBonus : PlayerRewardBonus
	{
		/// <summary>
		/// Creates an instance of PlayerRankRewardBonus.
		/// </summary>
		/// <param name="playerRank">The target player rank.</param>
		/// <param name="bonusAmount">The reward amount in the bonus.</param>
		public PlayerRankRewardBonus(PlayerRank playerRank, PlayerReward bonusAmount) : base(bonusAmount)
		{
			// Binds the bonus to one rank; the amount itself is held by the base class.
			this.PlayerRank = playerRank;
		}

		/// <summary>
		/// Parameterless private constructor, with PlayerRank left at its default.
		/// </summary>
		private PlayerRankRewardBonus()
		{
		}

		/// <summary>
		/// The target player rank.
		/// </summary>
		public PlayerRank PlayerRank { get; private set; }
	}
}
