using System;
using System.Linq;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Common
{
	/// <summary>
	/// A base implementation of ad configurations.
	/// </summary>
	public class AdConfigurationBase : IAdConfigurationBase
	{
		private readonly ClientConfig clientConfig;

		/// <summary>
		/// Creates an instance of AdConfigurationBase.
		/// </summary>
		/// <param name="clientConfig">The client configuration.</param>
		public AdConfigurationBase(ClientConfig clientConfig)
		{
			AssertUtils.NotNull(clientConfig, "clientConfig");

			this.clientConfig = clientConfig;
		}

		/// <summary>
		/// Gets a day limit for a player to see an ad to get an ad ticket.
		/// </summary>
		public int AdTicketsDayLimit
		{
			get { return this.clientConfig.AdConfig.AdTicketsDayLimit; }
		}

		/// <summary>
		/// Gets a player's cash amount to see an ad which he will get currency for.
		/// </summary>
		public int AdPrice
		{
			get { return this.clientConfig.AdConfig.AdPrice; }
		}

		/// <summary>
		/// Gets a number of ad tickets required for a player to start a bonus battle.
		/// </summary>
		public int AdTicketsForBattle
		{
			get { return this.clientConfig.AdConfig.AdTicketsForBattle; }
		}

		/// <summary>
		/// Gets value representing a time which VIP subscription is being prolonged for seeing an ad.
		/// </summary>
		public TimeSpan VipSubscriptionProlongInterval
		{
			get
			{
				// The as-cast yields null when the matching entry has another type, which then
				// throws NullReferenceException on member access; First throws if no entry has
				// this name.
				return (this.clientConfig.AdConfig.AdRewardsConfig.First(
					item => item.Name == AdRewardName.VipSubscription) as VipSubscriptionAdRewardConfig).ProlongInterval;
			}
		}

		/// <summary>
		/// Gets a maximum value of gold which can be got by a player for seeing an ad.
		/// </summary>
		public int GoldRewardMax
		{
			get
			{
				// Same lookup as the other resource reward members; the gold maximum is the base
				// from which the skill point, XP and cash maxima are converted.
				return (this.clientConfig.AdConfig.AdRewardsConfig.First(
					item => item.Name == AdRewardName.Resource) as ResourceAdRewardConfig).RewardInGoldMax;
			}
		}

		/// <summary>
		/// Gets a maximum value of skill points which can be gotten by a player for seeing an ad.
		/// </summary>
		public int SkillPointsRewardMax
		{
			get
			{
				var resourceAdRewardConfig = this.clientConfig.AdConfig.AdRewardsConfig.First(
					item => item.Name == AdRewardName.Resource) as ResourceAdRewardConfig;

				// Converts the gold maximum into skill points with the basic prices table, so it
				// follows any change to either value.
				return this.clientConfig.BasicPricesConfig.GetGoldPriceInSkillPoints(resourceAdRewardConfig.RewardInGoldMax);
			}
		}

		/// <summary>
		/// Gets a maximum value of soldier experience which can be gotten by a player for watching an ad.
		/// </summary>
		public int SoldierXPRewardMax
		{
			get
			{
				var resourceAdRewardConfig = this.clientConfig.AdConfig.AdRewardsConfig.First(
					item => item.Name == AdRewardName.Resource) as ResourceAdRewardConfig;

				return this.clientConfig.BasicPricesConfig.GetGoldPriceInSoldierXP(resourceAdRewardConfig.RewardInGoldMax);
			}
		}

		/// <summary>
		/// Gets a maximum value of battle consumable items which can be gotten by a player for watching an ad.
		/// </summary>
		public int BattleConsumableLimit
		{
			get
			{
				return (this.clientConfig.AdConfig.AdRewardsConfig.First(
					item => item.Name == AdRewardName.BattleConsumable) as BattleConsumableAdRewardConfig).BattleLimit;
			}
		}

		/// <summary>
		/// Gets a maximum value of cash which can be got by a player for seeing an ad.
		/// </summary>
		/// <param name="dayIncomeCash">Amount of income cash in  the day.</param>
		public int GetCashRewardMax(int dayIncomeCash)
		{
			var resourceAdRewardConfig = this.clientConfig.AdConfig.AdRewardsConfig.First(
				item => item.Name == AdRewardName.Resource) as ResourceAdRewardConfig;

			// Cash is priced relative to the player's daily cash income, so the cap differs per
			// player.
			return this.clientConfig.BasicPricesConfig.GetGoldPriceInCash(resourceAdRewardConfig.RewardInGoldMax, dayIncomeCash);
		}

		/// <summary>
		/// Gets a maximum reward for a player for seeing an ad for a specific resource type.
		/// </summary>
		/// <param name="resourceType">The type of resource.</param>
		/// <param name="requestAmount">Amount of the requested resource.</param>
		/// <param name="dayIncomeCash">Amount of income cash in  the day.</param>
		/// <exception cref="System.NotImplementedException">If a resource type is not supported yet.</exception>
		public PlayerReward GetResourceReward(ResourceType resourceType, int requestAmount, int dayIncomeCash)
		{
			switch (resourceType)
			{
				case ResourceType.Gold:
					// Each case caps the request at the maximum; a request below the cap is
					// granted as asked, including zero or negative values.
					return new PlayerReward { Money = new Money(Math.Min(requestAmount, this.GoldRewardMax), 0) };

				case ResourceType.Cash:
					return new PlayerReward { Money = new Money(0, Math.Min(requestAmount, this.GetCashRewardMax(dayIncomeCash))) };

				case ResourceType.SkillPoints:
					return new PlayerReward { SkillPoints = Math.Min(requestAmount, this.SkillPointsRewardMax) };

				case ResourceType.SoldierXP:
					return new PlayerReward { SoldierXP = Math.Min(requestAmount, this.SoldierXPRewardMax) };

				default:
					// Only gold, cash, skill points and soldier XP are supported; any other
					// resource type throws.
					throw new NotImplementedException(String.Format("The resource type {0} is not supported.", resourceType));
			}
		}

		/// <summary>
		/// Gets a minimum value of a time interval a player can get a reward for seeing an ad.
		/// </summary>
		/// <param name="adRewardName">Name of an ad reward.</param>
		public TimeSpan GetTimeRewardIntervalMin(AdRewardName adRewardName)
		{
			// Requires an entry matching both name and TimeAdRewardConfig type, so the direct cast
			// cannot fail, but First throws when none exists.
			return ((TimeAdRewardConfig)this.clientConfig.AdConfig.AdRewardsConfig.First(
				item => item.Name == adRewardName && item is TimeAdRewardConfig)).RewardIntervalMin;
		}

		/// <summary>
		/// Gets a maximum value of a time interval a player can get a reward for seeing an ad.
		/// </summary>
		/// <param name="adRewardName">Name of an ad reward.</param>
		public TimeSpan GetTimeRewardIntervalMax(AdRewardName adRewardName)
		{
			return ((TimeAdRewardConfig)this.clientConfig.AdConfig.AdRewardsConfig.First(
				item => item.Name == adRewardName && item is TimeAdRewardConfig)).RewardIntervalMax;
		}
	}
}
