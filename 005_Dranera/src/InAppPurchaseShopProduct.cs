/*
 * Sells gold for real money through the platform store. The price comes from the USD price and the
 * description from the gold content. Acquire runs two stages. First the purchase manager runs the
 * store transaction. Once that transaction starts, a PurchaseConfirmationFlow takes the receipt
 * and confirms the purchase. A failed or canceled transaction, or the end of the confirmation
 * flow, ends in either the success or the failure signal. A static flag shared by every instance
 * allows only one purchase at a time. The cradle controller's ResetTokenAfterCradle is switched
 * off while a purchase is pending and switched back on when the transaction fails or is canceled.
 */
using ProductType = Dranera.PocketTroopers.Common.ProductType;
using Dranera.PocketTroopers.Communication;
using Dranera.Unity.Common.Core;
using Dranera.PocketTroopers.Common;

public sealed class InAppPurchaseShopProduct : ShopProduct
{
    /// <summary>
    /// Static, so it blocks purchases across every instance of this class. It is set in
    /// MakePurchase and cleared by the failed, canceled, confirmation-succeeded and
    /// confirmation-failed handlers. While it is true, every MakePurchase fails at once.
    /// </summary>
    private static bool isPurchaseInProgress = false;

    private readonly string description;
    private readonly IPurchaseManager purchaseManager;
    private readonly IShopComponent shopComponent;
    private readonly AuthorizationController authorizationController;
    private readonly string id;
    private readonly Player player;
    private readonly IHasResources resources;
    private readonly Price price;
    private readonly string formatedPrice;
    private readonly string name;

    public InAppPurchaseShopProduct(
        IPurchaseManager purchaseManager,
        IShopComponent shopComponent,
        AuthorizationController authorizationController,
        Player player,
        PurchaseRepresentationData purchaseData,
        InAppPurchase inAppPurchase)
        : base(ShopProductType.Resource, new ShopProductAlwaysNotNewMarker())
    {
        this.purchaseManager = purchaseManager;
        this.shopComponent = shopComponent;
        this.authorizationController = authorizationController;
        this.player = player;
        resources = player;
        // The price is the store's USD amount, not in-game currency, so IsEnoughMoney does not
        // consult the player's balance.
        price = new Price(inAppPurchase.PriceUSD);
        id = purchaseData.Id;
        // The gold amount goes into the real part of Money because GetDescription formats only the
        // Real field.
        description = GetDescription(new Money(inAppPurchase.GoldContent, 0));
        formatedPrice = purchaseData.FormatedPrice;
        name = Loc.GetTranslation("ProductInfo", purchaseData.Title);
    }

    /// <summary>
    /// The store's product id.
    /// </summary>
    public string Id
    {
        get { return id; }
    }

    public override Price Price
    {
        get { return price; }
    }

    public override bool IsEnoughMoney
    {
        get { return true; }
    }

    public override string Name
    {
        get { return name; }
    }

    public override string ProductDescription
    {
        get { return description; }
    }

    public override string FormatedPrice
    {
        get { return formatedPrice; }
    }

    public string PictureName
    {
        get { return ProductIdToProductIconNameMapper.ProductIdToIconSpriteName(id, PlayerResourceType.Gold); }
    }

    public override bool CanAcquire()
    {
        return true;
    }

    public override void Acquire()
    {
        base.Acquire();
        MakePurchase(id);
    }

    private string GetDescription(Money aquiringAmount)
    {
        string realPart = FormatNumberWithDelimiters.GetFormatedLongInteger(aquiringAmount.Real);
        string wordCoin = Loc.GetTranslation("ProductInfo", "{0} coins");
        // The localized template receives the delimited number, so 5000 gold fills "{0} coins"
        // with the formatted 5000.
        return string.Format(wordCoin, realPart);
    }

    /// <summary>
    /// The handlers are attached per attempt. Each outcome handler detaches them, so this product
    /// stops reacting to later transaction events from the manager.
    /// </summary>
    private void AddPurchaseManagerEventHandlers()
    {
        purchaseManager.PurchaseTransactionFailed += PurchaseManager_PurchaseTransactionFailed;
        purchaseManager.PurchaseTransactionCanceled += PurchaseManager_PurchaseTransactionCanceled;
        purchaseManager.PurchaseTransactionStarted += PurchaseManager_PurchaseTransactionStarted;
    }

    private void RemovePurchaseManagerEventHandlers()
    {
        purchaseManager.PurchaseTransactionFailed -= PurchaseManager_PurchaseTransactionFailed;
        purchaseManager.PurchaseTransactionCanceled -= PurchaseManager_PurchaseTransactionCanceled;
        purchaseManager.PurchaseTransactionStarted -= PurchaseManager_PurchaseTransactionStarted;
    }

    private void MakePurchase(string purchaseId)
    {
        Logger.Log(string.Format("Make purchase attempt. Id: {0}", purchaseId), "PURCHASE", LogLevel.Debug);

        // A second purchase started while one is pending is rejected and reported as a failure
        // instead of being sent to the store.
        if (isPurchaseInProgress)
        {
            Logger.LogWarning(string.Format("Don't send purchase request to Apple's server because another purchase is in progress now."), "PURCHASE");
            OnAcquireFailed();
            return;
        }

        isPurchaseInProgress = true;
        // This stays false for the whole purchase. Only the failed and canceled paths set it back
        // to true; the confirmation handlers leave it as it is.
        PersistentGenericSingleton<CradleController>.Instance.ResetTokenAfterCradle = false;

        AddPurchaseManagerEventHandlers();
        purchaseManager.StartPurchaseTransaction(purchaseId);
    }

    private void PurchaseManager_PurchaseTransactionStarted(PurchaseTransactionStartedEventArgs e)
    {
        Logger.Log("Shop. Transaction has been accepted by player.", "PURCHASE", LogLevel.Debug);
        // Once the transaction has started, the manager's fail and cancel events are no longer
        // handled here. Any later outcome comes only from the confirmation flow's events.
        RemovePurchaseManagerEventHandlers();

        var confirmationFlow = new PurchaseConfirmationFlow(
            purchaseManager,
            shopComponent,
            authorizationController,
            player,
            resources);
        confirmationFlow.ConfirmationFailed += PurhcaseConfirmationFlow_ConfirmationFailed;
        confirmationFlow.ConfirmationSucceeded += PurhcaseConfirmationFlow_ConfirmationSucceeded;
        // The flow receives the store receipt together with the shop component and the
        // authorization controller, and decides between success and failure.
        confirmationFlow.ConfirmPurchase(e.Receipt);
    }

    private void PurchaseManager_PurchaseTransactionFailed(string message)
    {
        isPurchaseInProgress = false;
        PersistentGenericSingleton<CradleController>.Instance.ResetTokenAfterCradle = true;
        Logger.LogWarning(string.Format("Shop. Purchase has FAILED. Message: {0};", message), "PURCHASE");
        RemovePurchaseManagerEventHandlers();
        OnAcquireFailed();
        
        // Only the failed path refreshes the game state; a cancel skips this.
        GameContext.Game.RefreshState();
    }

    private void PurchaseManager_PurchaseTransactionCanceled(string message)
    {
        isPurchaseInProgress = false;
        PersistentGenericSingleton<CradleController>.Instance.ResetTokenAfterCradle = true;
        Logger.LogWarning(string.Format("Shop. Purchase has been CANCELED. Message: {0};", message), "PURCHASE");
        RemovePurchaseManagerEventHandlers();
        OnAcquireFailed();
    }

    private void PurhcaseConfirmationFlow_ConfirmationSucceeded()
    {
        // The flag is cleared before the signal, so a listener that reacts by starting another
        // purchase is not rejected.
        isPurchaseInProgress = false;
        OnAcquireSucceeded();
    }

    private void PurhcaseConfirmationFlow_ConfirmationFailed()
    {
        isPurchaseInProgress = false;
        OnAcquireFailed();
    }
}
