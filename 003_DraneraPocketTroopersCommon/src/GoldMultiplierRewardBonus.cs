namespace Dranera.PocketTroopers.Common
{
	/// <summary>
	/// Reward multiplier for the particular multiplier.
	/// </summary>
	public class GoldMultiplierRewardBonus : PlayerRewardBonus
	{
		/// <summary>
		/// Creates an instance of GoldMultiplierRewardBonus.
		/// </summary>
		/// <param name="goldMultiplier">The target multiplier.</param>
		/// <param name="bonusAmount">The reward amount in the bonus.</param>
		public GoldMultiplierRewardBonus(double goldMultiplier, PlayerReward bonusAmount) : base(bonusAmount)
		{
			// Stored without validation; any double, including zero or negative, is accepted.
			GoldMultiplier = goldMultiplier;
		}

		/// <summary>
		/// Parameterless private constructor; GoldMultiplier stays 0.
		/// </summary>
		private GoldMultiplierRewardBonus()
		{
		}

		/// <summary>
		/// The target multiplier.
		/// </summary>
		public double GoldMultiplier { get; private set; }
	}
}
