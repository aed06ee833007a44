/*
 * Builds the in-app purchase product list from store listings that an Android purchase manager
 * loads, keeping only listings the game config knows. The constructor subscribes to the manager's
 * events and initializes it. Each later Update either requests the listings or, once loading has
 * ended, only re-announces the list. When listings arrive, pending store transactions are
 * confirmed one at a time before the list is built, and this work is wrapped in acquiring started
 * and finished notifications. GetProducts hides products by price, depending on whether the player
 * has bought anything before.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using Dranera.Unity.Common.Core;

public sealed class InAppPurchasesShopProductsManager : ShopProductsManager
{
    /// <summary>
    /// These thresholds are compared with a product's real currency price. Players with at least
    /// one purchase don't see products below 1, and players with none don't see products above 99.
    /// </summary>
    private static readonly decimal PAYER_MINIMAL_USD_PURCHASE_PRICE = 1;
    private static readonly decimal SCROOGE_MAXIMAL_USD_PURCHASE_PRICE = 99;

    private readonly IPurchaseManager purchaseManager;
    private readonly GameConfigProvider cfg = new GameConfigProvider();
    private readonly List<ShopProduct> products = new List<ShopProduct>();
    private readonly Player player;
    private readonly IShopComponent shopComponent;
    private readonly AuthorizationController authorizationController;
    /// <summary>
    /// This is set only when billing is unsupported. Together with ArePurchasesInitialized, it
    /// stops Update from requesting listings again.
    /// </summary>
    private bool errorLoadingPurchases;

    public InAppPurchasesShopProductsManager(Player player, IShopComponent shopComponent,
        AuthorizationController authorizationController)
    {
        this.player = player;
        this.shopComponent = shopComponent;
        this.authorizationController = authorizationController;

        purchaseManager = CreatePurchaseManager();
        InitializePurchaseManager();
    }

    /// <summary>
    /// This becomes true when billing is unsupported, when loading fails, or when listings load
    /// with no pending transaction left. It doesn't mean any product exists.
    /// </summary>
    public bool ArePurchasesInitialized { get; private set; }

    public override void Update()
    {
        // Until one of those outcomes occurs, every Update requests the listings again. A failed
        // load sets only the initialized flag, which is still enough to stop the retries.
        if (ArePurchasesInitialized || errorLoadingPurchases)
        {
            OnProductsUpdated();
        }
        else
        {
            LoadPurchasesList();
        }
    }

    public override IList<ShopProduct> GetProducts()
    {
        var excludedProducts = GetExcludedProducts();
        // The array is sized from the exclusion count, so the loop fills it exactly. For example,
        // 6 products with 2 blocked give a 4-slot array.
        var availableProducts = new ShopProduct[products.Count - excludedProducts.Count];
        var availableProductIndex = 0;

        foreach (var product in products)
        {
            if (!excludedProducts.Contains(product))
            {
                availableProducts[availableProductIndex] = product;
                availableProductIndex++;
            }
        }

        return availableProducts;
    }

    /// <summary>
    /// The store's listings, as loaded.
    /// </summary>
    public IList<PurchaseRepresentationData> GetPurchases()
    {
        return purchaseManager.GetPurchases();
    }

    private IPurchaseManager CreatePurchaseManager()
    {
        // The public key is read from the app configuration credentials, and only the Android
        // manager is created.
        var androidBase64ApiPublicKey = 
            ConfigurationManager<AppConfiguration>.Configuration.Credentials.AndroidBase64ApiPublicKey;

        var androidPurchaseManager =
            new AndroidPurchaseManager(androidBase64ApiPublicKey);

        return androidPurchaseManager;
    }

    private void InitializePurchaseManager()
    {
        // Handlers are attached before Initialize, so an outcome raised during initialization
        // still reaches them.
        purchaseManager.BillingIsNotSupported += PurchaseManager_BillingIsNotSupported;
        purchaseManager.PurchasesLoaded += PurchaseManager_PurchasesLoaded;
        purchaseManager.PurchasesFailedToBeLoaded += PurchaseManager_PurchasesFailedToBeLoaded;

        purchaseManager.Initialize();
    }

    private void ClearProductsList()
    {
        // Handlers are detached before clearing, so discarded products no longer drive this
        // manager's acquiring notifications.
        foreach (var product in products)
        {
            RemoveProductEventHandlers(product);
        }

        products.Clear();
    }

    private void UpdateProductsList(IList<PurchaseRepresentationData> purchasesData)
    {
        ClearProductsList();

        foreach (var purchaseRepresentationData in purchasesData)
        {
            // Listings with no matching purchase in the game config are skipped, so the product
            // list can be shorter than the listings.
            if (!IsPurchaseValid(purchaseRepresentationData))
            {
                continue;
            }

            var shopProduct = CreateShopProduct(purchaseRepresentationData);

            products.Add(shopProduct);
        }

        OnProductsUpdated();
    }

    private bool IsPurchaseValid(PurchaseRepresentationData purchaseRepresentationData)
    {
        return cfg.IsPurchaseExists(purchaseRepresentationData.Id);
    }

    private ShopProduct CreateShopProduct(PurchaseRepresentationData purchaseRepresentationData)
    {
        var purchase = cfg.GetPurchase(purchaseRepresentationData.Id);
        var product = new InAppPurchaseShopProduct(purchaseManager, shopComponent, authorizationController, player,
            purchaseRepresentationData, purchase);

        AddProductEventHandlers(product);

        return product;
    }

    private void AddProductEventHandlers(IShopProductAcquiring product)
    {
        product.AcquiringStarted += ShopProductAcquiring_AcquiringStarted;
        product.AcquireFailed += ShopProductAcquiring_AcquireFinished;
        product.AcquireSucceeded += ShopProductAcquiring_AcquireFinished;
    }

    private void RemoveProductEventHandlers(IShopProductAcquiring product)
    {
        product.AcquiringStarted -= ShopProductAcquiring_AcquiringStarted;
        product.AcquireFailed -= ShopProductAcquiring_AcquireFinished;
        product.AcquireSucceeded -= ShopProductAcquiring_AcquireFinished;
    }

    private IList<ShopProduct> GetExcludedProducts()
    {
        const int initialCapacity = 4;

        var excludedProducts = new List<ShopProduct>(initialCapacity);

        foreach (var product in products)
        {
            var productBlocked = IsShopProductBlocked(product);

            if (productBlocked)
            {
                excludedProducts.Add(product);
            }
        }

        return excludedProducts;
    }

    private bool IsShopProductBlocked(ShopProduct shopProduct)
    {
        // The cast relies on every list entry having been made by CreateShopProduct.
        var inAppPurchaseShopProduct = (InAppPurchaseShopProduct)shopProduct;

        // With IAPCount 0, a price of 99 stays visible and 100 is hidden. With IAPCount 1, 0.99 is
        // hidden and 1 stays visible.
        if (player.IAPCount > 0)
        {
            return inAppPurchaseShopProduct.Price.RealCurrencyPrice < PAYER_MINIMAL_USD_PURCHASE_PRICE;
        }
        else
        {
            return inAppPurchaseShopProduct.Price.RealCurrencyPrice > SCROOGE_MAXIMAL_USD_PURCHASE_PRICE;
        }
    }

    private void LoadPurchasesList()
    {
        var purchasesIds = cfg.GetPurchasesIds();

        purchaseManager.LoadPurchases(purchasesIds);
    }

    private void PurchaseManager_BillingIsNotSupported(string message)
    {
        errorLoadingPurchases = true;
        ArePurchasesInitialized = true;

        Logger.Log("Shop. Billing is not supported.", "PURCHASE", LogLevel.Info);

        OnProductsUpdated();
    }

    private void PurchaseManager_PurchasesFailedToBeLoaded(string errorMessage)
    {
        ArePurchasesInitialized = true;

        Logger.Log("Shop. Purchases load failed.", "PURCHASE", LogLevel.Info);

        OnProductsUpdated();
    }

    private void PurchaseManager_PurchasesLoaded()
    {
        Logger.Log("Shop. Purchases are loaded successfully.", "PURCHASE", LogLevel.Info);

        TryFinishPurchasesInitialization();
    }

    private void TryFinishPurchasesInitialization()
    {
        // Pending transactions are drained before the list is built. Each finished confirmation
        // calls back here, so the check repeats until none remain.
        if (purchaseManager.HasPendingTransactions)
        {
            FinishPendingPurchases();
        }
        else
        {
            ArePurchasesInitialized = true;

            UpdateProductsList(purchaseManager.GetPurchases());
        }
    }

    private void FinishPendingPurchases()
    {
        OnProductAcquiringStarted();

        // This subscription covers one transaction only, because the handler detaches itself on
        // its first call.
        purchaseManager.PurchaseTransactionStarted += PurchaseManager_PendingPurchaseTransactionStarted;

        purchaseManager.StartPendingPurchaseTransaction();
    }

    private void PurchaseManager_PendingPurchaseTransactionStarted(PurchaseTransactionStartedEventArgs e)
    {
        Logger.Log("Shop. Pending transaction started.", "PURCHASE", LogLevel.Info);

        purchaseManager.PurchaseTransactionStarted -= PurchaseManager_PendingPurchaseTransactionStarted;

        var confirmationFlow = new PurchaseConfirmationFlow(
            purchaseManager, shopComponent, authorizationController, player, player);
        // Success and failure end the same way, so a failed confirmation still closes the
        // acquiring notification and re-checks for pending transactions.
        confirmationFlow.ConfirmationSucceeded += PurhcaseConfirmationFlow_ConfirmationFinished;
        confirmationFlow.ConfirmationFailed += PurhcaseConfirmationFlow_ConfirmationFinished;
        confirmationFlow.ConfirmPurchase(e.Receipt);
    }

    private void PurhcaseConfirmationFlow_ConfirmationFinished()
    {
        OnProductAcquiringFinished();

        TryFinishPurchasesInitialization();
    }

    private void Product_FinishPendingPurchasesInitiated()
    {
        TryFinishPurchasesInitialization();
    }

    private void ShopProductAcquiring_AcquiringStarted(IShopProductAcquiring shopProductAcquiring)
    {
        OnProductAcquiringStarted();
    }

    private void ShopProductAcquiring_AcquireFinished(IShopProductAcquiring shopProductAcquiring)
    {
        OnProductAcquiringFinished();
        // After any acquire result, success or failure, the list is rebuilt from the manager's
        // current listings.
        UpdateProductsList(purchaseManager.GetPurchases());
    }
}
