namespace Dranera.PocketTroopers.Common
{
	/// <summary>
	/// Represents a structure consisting of player money, skill points and soldier XP. The standard resource type for product.
	/// </summary>
	public class PlayerResource
	{
		/// <summary>
		/// Creates an instance of PlayerResource.
		/// </summary>
		public PlayerResource()
		{
			// Starts with zero money so Money is never null by default; skill points and XP
			// default to 0.
			Money = Money.Zero;
		}

		/// <summary>
		/// Gets or sets a player money.
		/// </summary>
		public Money Money { get; set; }

		/// <summary>
		/// Gets or sets a player skill points.
		/// </summary>
		public int SkillPoints { get; set; }

		/// <summary>
		/// Gets or sets a player soldier XP.
		/// </summary>
		public int SoldierXP { get; set; }
	}
}
