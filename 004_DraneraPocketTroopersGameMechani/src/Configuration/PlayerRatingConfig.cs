namespace Dranera.PocketTroopers.GameMechanics.Configuration
{
	/// <summary>
	/// Holds skill downgrade rules for one player rating stage.
	/// </summary>
	public class PlayerRatingConfig
	{
		/// <summary>
		/// Gets or sets rating stage level.
		/// </summary>
		public int Rating { get; set; }

		/// <summary>
		/// Gets or sets amount of skill to downgrade.
		/// </summary>
		public int LostSkillsCount { get; set; }

		/// <summary>
		/// Gets or sets skill downgrading probability.
		/// </summary>
		public int LostSkillsChance { get; set; }
	}
}
