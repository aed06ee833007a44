using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Common
{
	/// <summary>
	/// A base implementation of chest configurations.
	/// </summary>
	public class ChestConfigurationBase : IChestConfigurationBase
	{
		private readonly ClientConfig clientConfig;
		private readonly IEnumerable<ChestProviderConfig> allChestProviders;

		/// <summary>
		/// Creates an instance of ChestConfigurationBase.
		/// </summary>
		/// <param name="clientConfig">The client configuration.</param>
		public ChestConfigurationBase(ClientConfig clientConfig)
		{
			// The parameter name passed here is "config" while the argument is clientConfig.
			AssertUtils.NotNull(clientConfig, "config");

			this.clientConfig = clientConfig;
			// The combined provider list is built once here, so providers added to ClientConfig
			// later are not seen by this instance.
			this.allChestProviders = this.GetAllChestProviders();
		}

		/// <summary>
		/// Gets a number of available chests for a specified chest provider.
		/// </summary>
		/// <param name="chestProviderId">The id of chest provider.</param>
		public int GetChestCount(string chestProviderId)
		{
			AssertUtils.NotEmpty(chestProviderId, "chestProviderId");

			return this.GetChestProviderConfig(chestProviderId).ChestCount;
		}

		/// <summary>
		/// Gets a price of a paid chest.
		/// </summary>
		/// <param name="chestProviderId">The id of chest provider.</param>
		public PlayerResource GetPaidChestPrice(string chestProviderId)
		{
			AssertUtils.NotEmpty(chestProviderId, "chestProviderId");

			return this.GetChestProviderConfig(chestProviderId).ChestPrice;
		}

		/// <summary>
		/// Gets an availability interval for a limited paid chest provider.
		/// </summary>
		/// <param name="chestProviderId">The id of limited paid chest provider.</param>
		/// <exception cref="System.InvalidOperationException">
		/// If the id of chest provider is not found or if the found chest provider is not limited.
		/// </exception>
		public TimeSpan GetLimitedPaidChestAvailabilityInterval(string chestProviderId)
		{
			AssertUtils.NotEmpty(chestProviderId, "chestProviderId");

			var chestProvider = GetChestProviderConfig<LimitedPaidChestProviderConfig>(chestProviderId);
			return chestProvider.AvailabilityInterval;
		}

		/// <summary>
		/// Gets a paid timeout for a limited free chest provider.
		/// </summary>
		/// <param name="chestProviderId">The id of limited free chest provider.</param>
		/// <exception cref="System.InvalidOperationException">
		/// If the id of chest provider is not found or if the found chest provider is not limited and free.
		/// </exception>
		public TimeSpan GetLimitedFreeChestPaidTimeout(string chestProviderId)
		{
			AssertUtils.NotEmpty(chestProviderId, "chestProviderId");

			var chestProvider = GetChestProviderConfig<LimitedFreeChestProviderConfig>(chestProviderId);
			return chestProvider.PaidTimeout;
		}

		/// <summary>
		/// Gets a chest count for a daily limited free chest provider.
		/// </summary>
		/// <param name="chestProviderId">The id of daily limited free chest provider.</param>
		/// <exception cref="System.InvalidOperationException">
		/// If the id of chest provider is not found or if the found chest provider is not daily limited and free.
		/// </exception>
		public int GetDailyLimitForFreeChest(string chestProviderId)
		{
			AssertUtils.NotEmpty(chestProviderId, "chestProviderId");

			var chestProvider = GetChestProviderConfig<DailyLimitedFreeChestProviderConfig>(chestProviderId);
			return chestProvider.ChestLimit;
		}

		protected ChestProviderConfig GetChestProviderConfig(string chestProviderId)
		{
			// First throws InvalidOperationException for an unknown id; with duplicate ids across
			// provider kinds the earliest in concatenation order wins.
			return this.allChestProviders.First(item => item.Id == chestProviderId);
		}

		protected T GetChestProviderConfig<T>(string chestProviderId)
			where T : ChestProviderConfig
		{
			// Filters by provider type before matching the id, so an id that exists under another
			// kind still throws.
			return this.allChestProviders.OfType<T>().First(item => item.Id == chestProviderId);
		}

		private IEnumerable<ChestProviderConfig> GetAllChestProviders()
		{
			// Order is unlimited paid, limited paid, limited free, then daily limited free; ToList
			// materialises it so lookups do not rebuild the chain.
			return this.clientConfig.ChestProvidersConfig.UnlimitedPaidChestProviders
				.Concat(this.clientConfig.ChestProvidersConfig.LimitedPaidChestProviders.Cast<ChestProviderConfig>())
				.Concat(this.clientConfig.ChestProvidersConfig.LimitedFreeChestProviders.Cast<ChestProviderConfig>())
				.Concat(this.clientConfig.ChestProvidersConfig.DailyLimitedFreeChestProviders.Cast<ChestProviderConfig>())
				.ToList();
		}
	}
}
