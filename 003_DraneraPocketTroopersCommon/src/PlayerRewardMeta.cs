using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Common
{
	/// <summary>
	/// Represents a metadata for player reward.
	/// </summary>
	public class PlayerRewardMeta
	{
		private IList<PlayerRewardBonus> rewardBonuses;

		/// <summary>
		/// Creates an instance of PlayerRewardMeta.
		/// </summary>
		public PlayerRewardMeta()
		{
			RewardBonuses = new List<PlayerRewardBonus>();
		}

		/// <summary>
		/// Introduces all reward bonuses.
		/// </summary>
		public IEnumerable<PlayerRewardBonus> RewardBonuses
		{
			get { return rewardBonuses; }
			// The setter copies into a new list, so the sequence given is never changed by Add or
			// Remove.
			private set { rewardBonuses = new List<PlayerRewardBonus>(value); }
		}

		/// <summary>
		/// Adds reward bonus to player rewards.
		/// </summary>
		/// <param name="rewardBonus">Reward bonus.</param>
		/// <exception cref="ArgumentNullException">Thrown if reward bonus is null.</exception>
		public void AddRewardBonus(PlayerRewardBonus rewardBonus)
		{
			AssertUtils.NotNull(rewardBonus, "rewardBonus");

			// Duplicates are allowed; the same bonus can be added more than once.
			rewardBonuses.Add(rewardBonus);
		}

		/// <summary>
		/// Removes reward bonus from player rewards.
		/// </summary>
		/// <param name="rewardBonus">Reward bonus.</param>
		/// <exception cref="ArgumentNullException">Thrown if reward bonus is null.</exception>
		public void RemoveRewardBonus(PlayerRewardBonus rewardBonus)
		{
			AssertUtils.NotNull(rewardBonus, "rewardBonus");

			// Removes only the first match under PlayerRewardBonus equality, which is reference
			// equality here.
			rewardBonuses.Remove(rewardBonus);
		}
	}
}
