namespace Dranera.PocketTroopers.Common
{
	/// <summary>
	/// Reward multiplier for a particular soldier class.
	/// </summary>
	public class SoldierClassRewardBonus : PlayerRewardBonus
	{
		/// <summary>
		/// Creates an instance of SoldierClassRewardBonus.
		/// </summary>
		/// <param name="soldierClass">The target soldier class.</param>
		/// <param name="bonusAmount">The reward amount in the bonus.</param>
		public SoldierClassRewardBonus(SoldierClass soldierClass, PlayerReward bonusAmount)
			: base(bonusAmount)
		{
			// Binds the bonus to one soldier class; the amount is held by the base class.
			this.SoldierClass = soldierClass;
		}

		/// <summary>
		/// Parameterless private constructor, with SoldierClass at its default.
		/// </summary>
		private SoldierClassRewardBonus()
		{
		}

		/// <summary>
		/// The target soldier class.
		/// </summary>
		public SoldierClass SoldierClass { get; private set; }
	}
}
