/*
 * Shop lookups: check and get purchases, get resource products and their amounts, convert gold to
 * cash, list shop products, and read legendary soldier discounts.
 */
using Dranera.PocketTroopers.Common;
using System.Collections.Generic;

public interface IShopConfiguration
{
    bool IsPurchaseExists(string purchaseId);

    InAppPurchase GetPurchase(string purchaseId);

    ResourceProduct GetResourceProduct(string productId);

    int GetProductResourceAmount(ResourceProduct resourceProduct);

    int GetGoldInCash(int goldAmount);

    IList<ResourceProduct> GetShopResourceProducts();

    double GetLegendarySoldierDiscount(string productId);
}
