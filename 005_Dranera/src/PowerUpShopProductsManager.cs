/*
 * Lists VIP subscription offers from the game config and, when the player is allowed to buy it, an
 * arsenal extra slots unlock, rebuilding the list on each Update. Player updates and VIP
 * subscription changes trigger rebuilds, but not while an acquire is in progress. Instead, the
 * list is rebuilt once the acquire finishes, whether it succeeded or failed.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;

public sealed class PowerUpShopProductsManager : ShopProductsManager
{
    private readonly Player player;
    private readonly GameConfigProvider cfg = new GameConfigProvider();
    private readonly List<ShopProduct> shopProducts = new List<ShopProduct>();
    /// <summary>
    /// This is true between a product's AcquiringStarted and its AcquireFailed or AcquireSucceeded.
    /// A rebuild in that window would detach the handlers from the product being acquired, so its
    /// finish would never reset this flag.
    /// </summary>
    private bool isAcquiringInProgress;

    public PowerUpShopProductsManager(Player player)
    {
        this.player = player;

        player.Updated += Player_Updated;
        player.VipSubscriptionChanged += Player_VipSubscriptionChanged;
    }

    #region implemented abstract members of ShopProductsManager

    public override void Update()
    {
        ClearProductsList();
        AddShopProducts();

        OnProductsUpdated();
    }

    public override IList<ShopProduct> GetProducts()
    {
        return shopProducts;
    }

    #endregion

    private void ClearProductsList()
    {
        foreach (var shopProduct in shopProducts)
        {
            RemoveProductAcquiringEventHandlers(shopProduct);
        }

        shopProducts.Clear();
    }

    private void AddShopProducts()
    {
        AddVipSubscriptionShopProducts();

        // The extra slots product comes after all VIP offers, and only while the player flag
        // allows that purchase.
        if (player.IsArsenalExtraSlotsPurchaseAvailable)
        {
            AddArsenalExtraSlotsShopProduct();
        }
    }

    private void AddVipSubscriptionShopProducts()
    {
        var vipSubscriptionConfigs = cfg.GetVipSubscriptionConfigs();

        foreach (var config in vipSubscriptionConfigs)
        {
            var shopProduct = new VipSubscriptionShopProduct(player, player, config);

            AddProductAcquiringEventHandlers(shopProduct);

            shopProducts.Add(shopProduct);
        }
    }

    private void AddArsenalExtraSlotsShopProduct()
    {
        var army = player.Army;

        var arsenalExtraSlotsMarker = new ArsenalExtraSlotsShopProductNewArrivalMarker(army.Arsenal);
        // The marker is checked again on every rebuild, before the product is created around it.
        arsenalExtraSlotsMarker.TrySetNewArrival();

        var arsenalExtraSlotsShopProduct = new UnlockArsenalExtraSlotsShopProduct(arsenalExtraSlotsMarker, army, player);

        AddProductAcquiringEventHandlers(arsenalExtraSlotsShopProduct);

        shopProducts.Add(arsenalExtraSlotsShopProduct);
    }

    private void AddProductAcquiringEventHandlers(IShopProductAcquiring shopProductAcquiring)
    {
        shopProductAcquiring.AcquiringStarted += ShopProductAcquiring_AcquiringStarted;
        shopProductAcquiring.AcquireFailed += ShopProductAcquiring_AcquireFinished;
        shopProductAcquiring.AcquireSucceeded += ShopProductAcquiring_AcquireFinished;
    }

    private void RemoveProductAcquiringEventHandlers(IShopProductAcquiring shopProductAcquiring)
    {
        shopProductAcquiring.AcquiringStarted -= ShopProductAcquiring_AcquiringStarted;
        shopProductAcquiring.AcquireFailed -= ShopProductAcquiring_AcquireFinished;
        shopProductAcquiring.AcquireSucceeded -= ShopProductAcquiring_AcquireFinished;
    }

    private void Player_Updated()
    {
        if (!isAcquiringInProgress)
        {
            Update();
        }
    }

    private void Player_VipSubscriptionChanged()
    {
        if (!isAcquiringInProgress)
        {
            Update();
        }
    }

    private void ShopProductAcquiring_AcquiringStarted(IShopProductAcquiring shopProductAcquiring)
    {
        isAcquiringInProgress = true;

        OnProductAcquiringStarted();
    }

    private void ShopProductAcquiring_AcquireFinished(IShopProductAcquiring shopProductAcquiring)
    {
        // Clearing the flag lets later player events rebuild the list again. The Update below runs
        // regardless of the flag.
        isAcquiringInProgress = false;

        OnProductAcquiringFinished();
        Update();
    }
}
