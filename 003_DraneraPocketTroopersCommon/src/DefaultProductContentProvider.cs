/*
 * Turns a resource product into the content it grants. Money products become a Money value built
 * from the product's real price, converted through the basic prices config at the daily cash
 * income given to the constructor. Skill-point products hand back their attached data unchanged,
 * and any other type throws.
 */
using System;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Common
{
    public class DefaultProductContentProvider : IProductContentProvider
    {
        private readonly BasicPricesConfig basicPricesConfig;
        private readonly int dayIncomeCash;

        public DefaultProductContentProvider(BasicPricesConfig basicPricesConfig, int dayIncomeCash)
        {
            AssertUtils.NotNull(basicPricesConfig, "basicPricesConfig");

            this.basicPricesConfig = basicPricesConfig;
            this.dayIncomeCash = dayIncomeCash;
        }

        public object GetContent(ResourceProduct product)
        {
            AssertUtils.NotNull(product, "product");

            switch (product.Type)
            {
                case ProductType.Money:
                    // The first Money component is always zero; only the converted amount is
                    // filled in.
                    return new Money(0, basicPricesConfig.GetGoldPriceInCash(product.Price.Real, dayIncomeCash));
                case ProductType.SkillPoints:
                    return product.Data;
                default:
                    // Reached by any type value outside the two cases, including an undefined cast
                    // such as zero.
                    throw new NotImplementedException(string.Format("The product type {0} is not supported yet.", product.Type));
            }
        }
    }
}
