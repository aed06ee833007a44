using System;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Common
{
	/// <summary>
	/// Provides a default implementation of inapp product content provider for product containing resources.
	/// </summary>
	public class DefaultResourceProductContentProvider : IResourceProductContentProvider
	{
		private readonly BasicPricesConfig basicPricesConfig;

		private readonly int dayIncomeCash;

		/// <summary>
		/// Creates an instance of DefaultResourceProductContentProvider.
		/// </summary>
		/// <param name="basicPricesConfig">Basic prices configuration.</param>
		/// <param name="dayIncomeCash">Player day income with cash.</param>
		public DefaultResourceProductContentProvider(BasicPricesConfig basicPricesConfig, int dayIncomeCash)
		{
			AssertUtils.NotNull(basicPricesConfig, "basicPricesConfig");

			this.basicPricesConfig = basicPricesConfig;
			this.dayIncomeCash = dayIncomeCash;
		}

		/// <summary>
		/// Gets a object for resource product.
		/// Object type could be returned: Money, SoldierCapsule, int.
		/// </summary>
		/// <param name="resourceProduct"><see cref="ResourceProduct"/>.</param>
		/// <exception cref="NotImplementedException">This exception is thrown at add of new resource type to resource product and there is no implementation for it</exception>
		public object GetContent(ResourceProduct resourceProduct)
		{
			// Gold is not handled and throws, like any other type not listed.
			AssertUtils.NotNull(resourceProduct, "resourceProduct");

			switch (resourceProduct.ResourceType)
			{
				case ResourceType.Cash:
					// Cash depends on the daily income supplied at construction, so a provider
					// belongs to one income level.
					return new Money(0, this.basicPricesConfig.GetGoldPriceInCash(resourceProduct.Price.Real, this.dayIncomeCash));

				case ResourceType.SkillPoints:
					// Returns a boxed int, not Money, for skill points and soldier XP; callers
					// must cast by resource type.
					return this.basicPricesConfig.GetGoldPriceInSkillPoints(resourceProduct.Price.Real);

				case ResourceType.SoldierXP:
					return this.basicPricesConfig.GetGoldPriceInSoldierXP(resourceProduct.Price.Real);

				default:
					throw new NotImplementedException(string.Format("The resource type {0} is not supported yet.", resourceProduct.ResourceType));
			}
		}
	}
}
