using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;

/// <summary>
/// The game's shop: the store's in-app purchases, resource products bought with in-game money,
/// and plain amounts of a resource bought when a price cannot be covered.
/// </summary>
public sealed class Shop
{
    private readonly Player player;
    private readonly IShopComponent shopComponent;
    private readonly InAppPurchasesShopProductsManager inAppPurchasesManager;
    private readonly List<ShopProduct> inAppPurchaseProducts = new List<ShopProduct>();
    private int lastResourcePurchaseId;

    public Shop(Player player, IShopComponent shopComponent, AuthorizationController authorizationController)
    {
        this.player = player;
        this.shopComponent = shopComponent;

        inAppPurchasesManager = new InAppPurchasesShopProductsManager(player, shopComponent, authorizationController);
        inAppPurchasesManager.ProductsUpdated += InAppPurchasesManager_ProductsUpdated;
    }

    public event Action InAppPurchaseSucceded;

    public event Action ResourceAquired;

    public event Action<ResourceRefilledEventArgs> ResourceRefilled;

    /// <summary>
    /// True once the store's purchases are loaded (or known to be unavailable) and the pending
    /// transactions are confirmed.
    /// </summary>
    public bool ArePurchasesInitialized
    {
        get { return inAppPurchasesManager.ArePurchasesInitialized; }
    }

    /// <summary>
    /// The store listings that the in-app purchases manager has loaded, for the resources shop list.
    /// </summary>
    public List<PurchaseRepresentationData> PurchasesData
    {
        get { return new List<PurchaseRepresentationData>(inAppPurchasesManager.GetPurchases()); }
    }

    public void LoadPurchasesList()
    {
        inAppPurchasesManager.Update();
    }

    /// <summary>
    /// Buys the store's product through its in-app purchase product; InAppPurchaseSucceded tells
    /// when the server has credited it.
    /// </summary>
    public void MakePurchase(string purchaseId)
    {
        inAppPurchaseProducts.Cast<InAppPurchaseShopProduct>().First(product => product.Id == purchaseId).Acquire();
    }

    /// <summary>
    /// Buys a resource product of the configuration with in-game money.
    /// </summary>
    public void BuyProduct(string productId)
    {
        var operation = shopComponent.BuyResourceProduct(productId);
        operation.Succeeded += BuyProductOperation_Succeeded;
        operation.Send();
    }

    /// <summary>
    /// Buys the amount of the resource; ResourceRefilled reports the returned id once the resource
    /// has been added.
    /// </summary>
    public int BuyResource(PlayerResourceType resource, int amount)
    {
        int purchaseId = ++lastResourcePurchaseId;

        // PlayerResourceType and ResourceType number gold, cash and skill points alike.
        var operation = shopComponent.BuyResource(amount, (ResourceType)resource);
        operation.Succeeded += e => BuyResourceOperation_Succeeded(purchaseId, e);
        operation.Send();

        return purchaseId;
    }

    /// <summary>
    /// A product that buys the amount of the resource for in-game money.
    /// </summary>
    public ShopProduct GetResourceAqcuiringProduct(PlayerResourceType resource, int amount)
    {
        return new AddPlayerResourceShopProduct(player, shopComponent, resource, amount);
    }

    private static void Raise(Action handler)
    {
        if (handler != null)
        {
            handler();
        }
    }

    private void SetResources(PlayerResourcesEventArgs e)
    {
        IHasResources resources = player;
        resources.SetResources(e.Money, e.SkillPoints);
        player.Resources.SetSoldierXP(e.SoldierXP);
    }

    private void BuyProductOperation_Succeeded(ProductOperationEventArgs e)
    {
        SetResources(e);
        Raise(ResourceAquired);
    }

    private void BuyResourceOperation_Succeeded(int purchaseId, PlayerResourcesEventArgs e)
    {
        SetResources(e);

        var handler = ResourceRefilled;
        if (handler != null)
        {
            handler(new ResourceRefilledEventArgs(purchaseId));
        }
    }

    /// <summary>
    /// The manager builds new products on each update, so the success handler moves to them.
    /// </summary>
    private void InAppPurchasesManager_ProductsUpdated()
    {
        foreach (var product in inAppPurchaseProducts)
        {
            product.AcquireSucceeded -= InAppPurchaseProduct_AcquireSucceeded;
        }

        inAppPurchaseProducts.Clear();
        inAppPurchaseProducts.AddRange(inAppPurchasesManager.GetProducts());

        foreach (var product in inAppPurchaseProducts)
        {
            product.AcquireSucceeded += InAppPurchaseProduct_AcquireSucceeded;
        }
    }

    private void InAppPurchaseProduct_AcquireSucceeded(IShopProductAcquiring product)
    {
        Raise(InAppPurchaseSucceded);
    }
}
