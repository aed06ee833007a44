/*
 * Logs a store purchase with the product, its name, type and price, plus extra parameters.
 */
using System.Collections.Generic;
using UnityEngine.Purchasing;

public interface IEcommerceAnalyticSystem
{
    void LogPurchase(
        Product product,
        string productName,
        string productType,
        double productPrice,
        Dictionary<string, object> parameters);
}
