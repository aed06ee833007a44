using System;

/// <summary>
/// Has the server confirm the receipt of the store's current transaction. A confirmed purchase
/// credits the player and closes the transaction; a receipt the server refuses is closed as well,
/// while a confirmation that failed otherwise is postponed, so that the store offers the
/// transaction again.
/// </summary>
public sealed class PurchaseConfirmationFlow
{
    private readonly IPurchaseManager purchaseManager;
    private readonly IShopComponent shopComponent;
    private readonly IHasResources resources;
    private readonly JSONSerializer serializer = new JSONSerializer();

    public PurchaseConfirmationFlow(
        IPurchaseManager purchaseManager,
        IShopComponent shopComponent,
        AuthorizationController authorizationController,
        Player player,
        IHasResources resources)
    {
        this.purchaseManager = purchaseManager;
        this.shopComponent = shopComponent;
        this.resources = resources;
    }

    public event Action ConfirmationSucceeded;

    public event Action ConfirmationFailed;

    /// <summary>
    /// The receipt is the store's purchase data followed by its signature.
    /// </summary>
    public void ConfirmPurchase(object[] receipt)
    {
        string receiptData = serializer.Serialize(receipt);
        var operation = shopComponent.ConfirmInAppPurchase(receiptData, null);
        operation.Succeeded += Operation_Succeeded;
        operation.ConfirmationRefused += Operation_ConfirmationRefused;
        operation.Failed += Operation_Failed;
        operation.Send();
    }

    private static void Raise(Action handler)
    {
        if (handler != null)
        {
            handler();
        }
    }

    private void Operation_Succeeded(PlayerResourcesEventArgs e)
    {
        Logger.Log("Purchase is confirmed by the server.", "PURCHASE");
        resources.SetResources(e.Money, e.SkillPoints);
        purchaseManager.CloseCurrentPurchaseTransaction();
        Raise(ConfirmationSucceeded);
    }

    private void Operation_ConfirmationRefused(PurchaseConfirmationFailureReason reason)
    {
        Logger.LogWarning(string.Format("Purchase is refused by the server: {0}.", reason), "PURCHASE");
        purchaseManager.CloseCurrentPurchaseTransaction();
        Raise(ConfirmationFailed);
    }

    private void Operation_Failed(Dranera.Unity.Common.Networking.ResponseErrorEventArgs e)
    {
        Logger.LogWarning(string.Format("Purchase confirmation failed: {0}", e.Message), "PURCHASE");
        purchaseManager.PostponeCurrentPurchaseTransaction();
        Raise(ConfirmationFailed);
    }
}
