using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Common {
	/// <summary>
	/// Награда
	/// </summary>
	public class Reward {
		/// <summary>
		/// Money starts at Money.Zero so that AddReward can add to it without a null starting
		/// value.
		/// </summary>
		public Reward() {
			Money = Money.Zero;
		}

		/// <summary>
		/// Количество очков рейтинга, которые получил игрок
		/// </summary>
		public int GameRating { get; set; }

		/// <summary>
		/// Количество денег, которые получил игрок
		/// </summary>
		public Money Money { get; set; }

		/// <summary>
		/// Количество очков умений, которые получил игрок
		/// </summary>
		public int SkillPoints { get; set; }

		/// <summary>
		/// Добавление очков в награду
		/// </summary>
		public void AddReward(Reward reward) {
			// A null reward is rejected before any total changes, so a failed call leaves this
			// reward as it was.
			AssertUtils.NotNull(reward, "reward");
			// Each total is increased by the other reward's amount; the other reward is not
			// changed.
			Money += reward.Money;
			SkillPoints += reward.SkillPoints;
			GameRating += reward.GameRating;
		}
	}

    public enum UIColor
    {
        Blue,
        Green,
        Yellow,
        Orange
    }
}
