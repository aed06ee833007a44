/*
 * Shop calls: confirm an in-app purchase from its data and context, buy a resource product by id,
 * or buy an amount of one resource type.
 */
using Dranera.PocketTroopers.Common;
using Dranera.Unity.Common.Core;

public interface IShopComponent
{
    ConfirmTransactionOperation ConfirmInAppPurchase(string data, IInAppPurchaseContext inAppPurchaseContext);

    IAsyncOperation<ProductOperationEventArgs> BuyResourceProduct(string productId);

    IAsyncOperation<PlayerResourcesEventArgs> BuyResource(int amount, ResourceType resourceType);
}
