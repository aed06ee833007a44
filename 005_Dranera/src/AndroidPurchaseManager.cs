/*
 * Wraps the GoogleIAB plugin behind IPurchaseManager and turns its static callbacks into the
 * instance events the game listens to. Callers run Initialize, then LoadPurchases, and
 * StartPurchaseTransaction only sends requests after the inventory query succeeds. Purchases
 * reported by Google go into a queue. One at a time, a queued purchase becomes the current
 * transaction and is announced through PurchaseTransactionStarted with its JSON and signature as
 * the receipt. The listener then either consumes it with CloseCurrentPurchaseTransaction or drops
 * it with PostponeCurrentPurchaseTransaction, and the consume callbacks clear it and raise Closed
 * or Failed.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

public sealed class AndroidPurchaseManager : IPurchaseManager
{
    /// <summary>
    /// Purchases waiting to be handed to the listener, filled by purchase successes and inventory
    /// queries and drained one at a time by StartPendingPurchaseTransaction.
    /// </summary>
    private readonly Queue<GooglePurchase> transactionsQueue;
    /// <summary>
    /// Gates StartPurchaseTransaction: only Successful allows purchases, RequestSent is set while a
    /// query is out, and Failed is set at start and after a failed query.
    /// </summary>
    private MarketTransactionState currentProductListReceivedState;
    /// <summary>
    /// The transaction handed to the listener and awaiting close or postpone; while it is non-null,
    /// IsTransactionInProgress is true and no further transaction is dequeued.
    /// </summary>
    private GooglePurchase currentTransaction;
    /// <summary>
    /// Empty until the first successful inventory query replaces it, so GetPurchases and
    /// GetProductName find nothing before loading.
    /// </summary>
    private List<PurchaseRepresentationData> purchases = new List<PurchaseRepresentationData>();
    private string[] productIdentifiers;
    private string base64ApiKey;

    public AndroidPurchaseManager(string base64ApiKey)
    {
        this.base64ApiKey = base64ApiKey;
        // This is only the starting capacity; the queue grows past four entries as needed.
        int initialTransactionsQueueSize = 4;
        transactionsQueue = new Queue<GooglePurchase>(initialTransactionsQueueSize);
        // Handlers go onto static GoogleIABManager events, so every constructed instance receives
        // each plugin callback.
        AddGoogleEventsHandlers();

        // Starting as Failed means purchase requests are refused until the first inventory query
        // succeeds.
        currentProductListReceivedState = MarketTransactionState.Failed;
    }

    public event Action<string> BillingIsNotSupported;

    public event Action PurchasesLoaded;

    public event Action<string> PurchasesFailedToBeLoaded;

    public event Action<PurchaseTransactionStartedEventArgs> PurchaseTransactionStarted;

    public event Action<PurchaseTransactionStartedEventArgs> RestoreTransactionStarted;

    public event Action<string> PurchaseTransactionFailed;

    public event Action<string> PurchaseTransactionCanceled;

    public event Action PurchaseTransactionClosed;

    public event Action RestoreTransactionsFinished;

    public event Action<string> RestoreTransactionsFailed;

    public bool IsTransactionInProgress
    {
        get
        {
            return currentTransaction != null;
        }
    }

    public bool HasPendingTransactions
    {
        get
        {
            return transactionsQueue.Count > 0;
        }
    }

    private bool IsProductListReceived { get { return currentProductListReceivedState == MarketTransactionState.Successful; } }

    public void Initialize()
    {
        // Handlers were attached in the constructor, so billing-supported and not-supported
        // callbacks that follow this call already reach this instance.
        GoogleIAB.init(base64ApiKey);
    }

    public void LoadPurchases(string[] purchasesIds)
    {
        // Builds a log string with one id per line, for example ["a", "b"] gives "a\nb\n".
        string purchasesIdsAsString = string.Empty;
        foreach (string id in purchasesIds)
        {
            purchasesIdsAsString += id + "\n";
        }
        Logger.Log(string.Format("Send request to Google server to load purchases with IDs:\n {0}", purchasesIdsAsString), "PURCHASE");

        // The result arrives later through the query inventory success or failure handler, not as
        // a return value.
        productIdentifiers = purchasesIds;
        ReceiveProductsFromServer(productIdentifiers);
    }

    public IList<PurchaseRepresentationData> GetPurchases()
    {
        // Returns the field itself; because a reload assigns a new list, a caller holding an
        // earlier reference keeps the old contents.
        return purchases;
    }

    public void StartPendingPurchaseTransaction()
    {
        // Nothing happens while a transaction is current, so at most one transaction is with the
        // listener at a time.
        if (HasPendingTransactions && !IsTransactionInProgress)
        {
            currentTransaction = transactionsQueue.Dequeue();
            // Placeholder {4} is the count left after the dequeue, and quantity is always logged
            // as 1.
            string debugMessage = string.Format("Dequeue next transaction. Transactions left: {4}. Product ID: {0}; Transaction ID: {1}; Receipt: {2}, Quantity: {3}", 
                currentTransaction.productId,
                currentTransaction.orderId,
                currentTransaction.purchaseToken,
                1,
                transactionsQueue.Count);
            Logger.Log(debugMessage, "PURCHASE");

            // The receipt holds the purchase's original JSON first and its signature second.
            object[] receipt = new object[] { currentTransaction.originalJson, currentTransaction.signature };
            var eventArgs = new PurchaseTransactionStartedEventArgs(currentTransaction.productId, receipt);
            OnPurchaseTransactionStarted(eventArgs);
        }
    }

    public void StartPurchaseTransaction(string purchaseId)
    {
        // While the inventory query is pending or has failed, no request goes to Google and
        // PurchaseTransactionFailed is raised at once instead.
        if (IsProductListReceived)
        {
            PurchaseProduct(purchaseId);
        }
        else
        {
            Logger.LogError(string.Format("List of purchases is not received yet."), "PURCHASE");
            OnPurchaseTransactionFailed("List of purchases is not received yet.");
        }
    }

    public void CloseCurrentPurchaseTransaction()
    {
        if (!IsTransactionInProgress)
        {
            Logger.LogWarning(string.Format("No transaction to be finished"), "PURCHASE");
            return;
        }

        Logger.Log(string.Format("Consume product with id: {0}", currentTransaction.productId), "PURCHASE");
        // Consumption completes asynchronously: currentTransaction stays set until a consume event
        // arrives, so meanwhile IsTransactionInProgress stays true and new purchase successes are
        // queued.
        GoogleIAB.consumeProduct(currentTransaction.productId);
    }

    public void PostponeCurrentPurchaseTransaction()
    {
        if (IsTransactionInProgress)
        {
            Logger.LogWarning(string.Format("Postpone current purchase transaction {0}", currentTransaction.productId), "PURCHASE");
            // The transaction is dropped without being consumed and is not put back into the
            // queue.
            RemoveCurrentTransaction();
        }
    }

    public void RestoreTransactions()
    {
        // Always throws, so RestoreTransactionStarted, RestoreTransactionsFinished and
        // RestoreTransactionsFailed are never raised by this class.
        throw new NotSupportedException("Restore purchases is not supported on the android platform.");
    }

    private string GetProductName(string sku)
    {
        // Finds the title of a loaded product for analytics; an unknown id or an empty list yields
        // an empty string.
        foreach (PurchaseRepresentationData purchase in purchases)
        {
            if (purchase.Id == sku)
            {
                return purchase.Title;
            }
        }
        return string.Empty;
    }

    private void InitializePendingTransactions(List<GooglePurchase> googlePurchases)
    {
        // Appends to what is already queued without clearing it or checking for duplicates, so the
        // same purchase reported by two queries is queued twice.
        foreach (var transaction in googlePurchases)
        {
            this.transactionsQueue.Enqueue(transaction);
        }
    }

    private void AddGoogleEventsHandlers()
    {
        GoogleIABManager.billingNotSupportedEvent += GoogleIABManager_BillingNotSupportedEvent;
        GoogleIABManager.billingSupportedEvent += GoogleIABManager_BillingSupportedEvent;

        GoogleIABManager.queryInventorySucceededEvent += GoogleIabManager_OnQueryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += GoogleIabManager_OnQueryInventoryFailedEvent;

        GoogleIABManager.purchaseSucceededEvent += GoogleIabManager_OnPurchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += GoogleIabManager_OnPurchaseFailedEvent;

        GoogleIABManager.consumePurchaseFailedEvent += GoogleIabManager_OnConsumePurchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += GoogleIabManager_OnConsumePurchaseSucceededEvent;
    }

    private void PurchaseProduct(string identifier)
    {
        Logger.Log(string.Format("Send request to Google server to make purchase of item with id {0}", identifier), "PURCHASE");
        GoogleIAB.purchaseProduct(identifier);
    }

    private void InitializePurchases(List<GoogleSkuInfo> products)
    {
        // A fresh list sized to the product count replaces the old one, dropping earlier entries.
        this.purchases = new List<PurchaseRepresentationData>(products.Count);

        foreach (var product in products)
        {
            PurchaseRepresentationData purchase = CreatePurchase(product);
            this.purchases.Add(purchase);
        }
    }

    private PurchaseRepresentationData CreatePurchase(GoogleSkuInfo product)
    {
        // Null or empty plugin fields become empty strings, so PurchaseRepresentationData never
        // receives null.
        string id = string.IsNullOrEmpty(product.productId) ? string.Empty : product.productId;
        string title = string.IsNullOrEmpty(product.title) ? string.Empty : product.title;
        string description = string.IsNullOrEmpty(product.description) ? string.Empty : product.description;
        string price = string.IsNullOrEmpty(product.price) ? string.Empty : product.price;
        string priceCurrencyCode = string.IsNullOrEmpty(product.priceCurrencyCode) ? string.Empty : product.priceCurrencyCode;

        var purchase = new PurchaseRepresentationData(id, title, description, price, priceCurrencyCode);

        // Logging only; a product that fails validation is still added to the list.
        LogPurchaseCreation(purchase, product.priceAmountMicros, product.priceCurrencyCode);

        return purchase;
    }

    private void LogPurchaseCreation(PurchaseRepresentationData purchase, long priceAmountMicros, string priceCurrencyCode)
    {
        string message = string.Format("{0}; PriceAmoumtMicros: {1}, PriceCurrecyCode: {2}",
            purchase,
            priceAmountMicros,
            priceCurrencyCode);

        // If any of the five checked fields is empty, the product is logged as a warning prefixed
        // BAD PURCHASE.
        if (IsPurchaseValid(purchase))
        {
            Logger.Log(message, "PURCHASE");
        }
        else
        {
            Logger.LogWarning("BAD PURCHASE " + message, "PURCHASE");
        }
    }

    private bool IsPurchaseValid(PurchaseRepresentationData purchase)
    {
        bool isValidPurchase = !string.IsNullOrEmpty(purchase.Id)
            && !string.IsNullOrEmpty(purchase.Title)
            && !string.IsNullOrEmpty(purchase.FormatedPrice)
            && !string.IsNullOrEmpty(purchase.Description)
            && !string.IsNullOrEmpty(purchase.CurrencySymbol);

        return isValidPurchase;
    }

    private void ReceiveProductsFromServer(string[] identifiers)
    {
        // Setting RequestSent before the call keeps purchases refused until the success handler
        // sets Successful.
        currentProductListReceivedState = MarketTransactionState.RequestSent;
        GoogleIAB.queryInventory(identifiers);
    }

    private void RemoveCurrentTransaction()
    {
        currentTransaction = null;
    }

    private void GoogleIabManager_OnConsumePurchaseSucceededEvent(GooglePurchase transaction)
    {
        // Cleared before Closed is raised, so a listener can start the next pending transaction
        // from its handler; nothing here dequeues it automatically.
        RemoveCurrentTransaction();

        string message = string.Format("Purchase SUCCEDED. Transaction info further. Product ID: {0}; Transaction ID: {1}; Receipt: {2}, Quantity: {3}",
            transaction.productId,
            transaction.orderId,
            transaction.purchaseToken,
            1);
        Logger.Log(message, "PURCHASE");

        OnPurchaseTransactionClosed();

        // Content type and gold amount come from the game config entry for the product id; only
        // Gold purchases also record coin income.
        GameConfigProvider gameConfigProvider = new GameConfigProvider();
        var inAppPurchase = gameConfigProvider.GetPurchase(transaction.productId);
        AnalyticLogger.LogInAppPurchase(transaction.orderId, transaction.productId, GetProductName(transaction.productId), inAppPurchase.ContentType);
        AnalyticLogger.LogProductPurchase(inAppPurchase.ContentType.ToString(), GetProductName(transaction.productId), 0, 0, 0);
        if (inAppPurchase.ContentType == InAppPurchaseContentType.Gold)
        {
            AnalyticLogger.LogCoinsIncome(AnalyticLogger.CoinsIncomeType.InApp, inAppPurchase.GoldContent);
        }
    }

    private void GoogleIabManager_OnConsumePurchaseFailedEvent(string message)
    {
        Logger.Log(string.Format("Purchase has been FAILED. Message: {0}", message), "PURCHASE");

        // The transaction is dropped as on postpone, so a failed consume is reported but not
        // retried here.
        RemoveCurrentTransaction();
        OnPurchaseTransactionFailed(message);
    }

    private void GoogleIabManager_OnPurchaseFailedEvent(string message, int responseCode)
    {
        // The plugin's integer is cast to ResponseCode; only UserCanceled is told apart, and every
        // other value, including ones outside the enum, is treated as a failure.
        var resultCode = (ResponseCode)responseCode;
        switch (resultCode)
        {
            case ResponseCode.UserCanceled:
                Logger.Log(string.Format("Purchase has been Canceled. Message: \"{0}\" {1}", responseCode, message), "PURCHASE");
                OnPurchaseTransactionCanceled(message);
                break;
            default:
                Logger.Log(string.Format("Purchase has been FAILED. Message: \"{0}\" {1}", responseCode, message), "PURCHASE");
                OnPurchaseTransactionFailed(message);
                break;
        }
    }

    private void GoogleIabManager_OnPurchaseSucceededEvent(GooglePurchase transaction)
    {
        // Enqueued before the check, so with nothing current the queue's oldest entry starts next,
        // which is this one only if the queue was empty.
        transactionsQueue.Enqueue(transaction);
        if (IsTransactionInProgress)
        {
            string debugMessage = string.Format("Player accepted purchase. PUT IN QUEUE transaction. Current queue capacity: {4}. Product ID: {0}; Transaction ID: {1}; Receipt: {2}, Quantity: {3}", 
                transaction.productId,
                transaction.orderId,
                transaction.purchaseToken,
                1,
                transactionsQueue.Count);
            Logger.Log(debugMessage, "PURCHASE");
            return;
        }

        Logger.Log("Player accepted purchase. START transaction.", "PURCHASE");
        StartPendingPurchaseTransaction();
    }

    private void GoogleIabManager_OnQueryInventoryFailedEvent(string errorMessage)
    {
        Logger.Log(string.Format("Products list has failed to be received from Google server. Message: {0}", errorMessage), "PURCHASE");

        // StartPurchaseTransaction refuses requests again until a later LoadPurchases succeeds.
        currentProductListReceivedState = MarketTransactionState.Failed;

        OnPurchasesFailedToBeLoaded(errorMessage);
    }

    private void GoogleIabManager_OnQueryInventorySucceededEvent(List<GooglePurchase> googlePurchases, List<GoogleSkuInfo> googleSkuInfos)
    {
        Logger.Log(string.Format("Products list ({0} items) successfully received from the Google server.", googleSkuInfos.Count), "PURCHASE");

        // Set before the lists are built and PurchasesLoaded is raised, so listeners can request
        // purchases from their handler.
        currentProductListReceivedState = MarketTransactionState.Successful;
        InitializePurchases(googleSkuInfos);
        // Purchases returned by the query are queued but not started; one begins only when
        // StartPendingPurchaseTransaction is called.
        InitializePendingTransactions(googlePurchases);

        OnPurchasesLoaded();
    }

    private void GoogleIABManager_BillingSupportedEvent()
    {
        // Only logged; no event is raised when billing is supported.
        Logger.Log(string.Format("Billing supported."), "PURCHASE");
    }

    private void GoogleIABManager_BillingNotSupportedEvent(string message)
    {
        Logger.Log(string.Format("Billing not supported. Message: {0}", message), "PURCHASE");
        OnBillingIsNotSupported(message);
    }

    private void OnBillingIsNotSupported(string message)
    {
        // Copying the delegate to a local before the null check means an unsubscribe between check
        // and call cannot cause a null invocation; the other raise helpers follow the same
        // pattern.
        Action<string> handler = BillingIsNotSupported;
        if (handler != null)
        {
            handler(message);
        }
    }

    private void OnPurchasesLoaded()
    {
        Action handler = PurchasesLoaded;
        if (handler != null)
        {
            handler();
        }
    }

    private void OnPurchasesFailedToBeLoaded(string errorMessage)
    {
        Action<string> handler = PurchasesFailedToBeLoaded;
        if (handler != null)
        {
            handler(errorMessage);
        }
    }

    private void OnPurchaseTransactionStarted(PurchaseTransactionStartedEventArgs e)
    {
        Action<PurchaseTransactionStartedEventArgs> handler = PurchaseTransactionStarted;
        if (handler != null)
        {
            handler(e);
        }
    }

    private void OnPurchaseTransactionFailed(string error)
    {
        Action<string> handler = PurchaseTransactionFailed;
        if (handler != null)
        {
            handler(error);
        }
    }

    private void OnPurchaseTransactionCanceled(string message)
    {
        Action<string> handler = PurchaseTransactionCanceled;
        if (handler != null)
        {
            handler(message);
        }
    }

    private void OnPurchaseTransactionClosed()
    {
        Action handler = PurchaseTransactionClosed;
        if (handler != null)
        {
            handler();
        }
    }

    /// <summary>
    /// Integer result codes from the purchase failure callback, cast directly; only UserCanceled is
    /// compared against.
    /// </summary>
    private enum ResponseCode
    {
        Ok = 0,
        UserCanceled = 1,
        ServiceUnavailable = 2,
        BillingUnavailable = 3,
        ItemUnavailable = 4,
        DeveloperError = 5,
        Error = 6,
    }
}
