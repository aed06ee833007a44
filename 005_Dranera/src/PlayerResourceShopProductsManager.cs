/*
 * Lists resource packs from the game config plus one advertisement product. The whole list is
 * rebuilt on each Update and whenever the player reports an update. Products appear only once the
 * player's strong box is initialized; until then the list stays empty. A strong box room upgrade
 * swaps only the cash packs instead of rebuilding everything. Each product's acquiring events are
 * forwarded as this manager's started and finished notifications.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

public class PlayerResourceShopProductsManager : ShopProductsManager
{
    private readonly Player player;
    private readonly IShopComponent shopComponent;
    private readonly GameConfigProvider cfg = new GameConfigProvider();
    private readonly List<ShopProduct> shopProducts = new List<ShopProduct>();

    public PlayerResourceShopProductsManager(Player player, IShopComponent shopComponent)
    {
        this.player = player;
        this.shopComponent = shopComponent;
        var militaryBase = player.MilitaryBase;

        // Nothing is built here, so the list stays empty until the first Update or player update.
        player.Updated += Player_Updated;
        militaryBase.RoomUpgraded += MilitaryBase_RoomUpgraded;
    }

    #region implemented abstract members of ShopProductsManager

    public override void Update()
    {
        InitializeProducts();
        OnProductsUpdated();
    }

    public override IList<ShopProduct> GetProducts()
    {
        // The field itself is returned, so callers hold the same list that later rebuilds change.
        return shopProducts;
    }

    #endregion

    private void ClearProductsList()
    {
        // Detaching before Clear stops dropped products from raising notifications through this
        // manager.
        foreach (var shopProduct in shopProducts)
        {
            RemoveProductAcquiringEventHandlers(shopProduct);
        }

        shopProducts.Clear();
    }

    private void InitializeProducts()
    {
        ClearProductsList();

        if (player.StrongBox.IsInitialized)
        {
            var products = cfg.GetShopProducts();

            foreach (var product in products)
            {
                var shopProduct = new PlayerResourceShopProduct(shopComponent, player, player, product);
                AddProductAcquiringEventHandlers(shopProduct);

                shopProducts.Add(shopProduct);
            }

            // The advertisement product is appended after all config packs, so it ends the list
            // after a full rebuild.
            var advertisementShopProduct = new AdvertisementShopProduct();
            AddProductAcquiringEventHandlers(advertisementShopProduct);

            shopProducts.Add(advertisementShopProduct);
        }
    }

    private void RemoveProducts(PlayerResourceType resource)
    {
        // Matches are collected first and removed afterwards, because removing from a List inside
        // its own foreach would throw.
        var productsForRemove = new List<PlayerResourceShopProduct>();

        foreach (var product in shopProducts)
        {
            // The advertisement product fails this cast and is kept.
            var resourceProduct = product as PlayerResourceShopProduct;

            if (resourceProduct != null && resourceProduct.Resource == resource)
            {
                RemoveProductAcquiringEventHandlers(resourceProduct);
                productsForRemove.Add(resourceProduct);
            }
        }

        foreach (var product in productsForRemove)
        {
            shopProducts.Remove(product);
        }
    }

    private void AddProducts(PlayerResourceType resource)
    {
        var products = cfg.GetShopProducts();

        foreach (var product in products)
        {
            // Every config product is mapped to its resource type, and only those matching the
            // requested resource are recreated.
            var productResource = product.Type.ToPlayerResourceType();

            if (productResource != resource)
            {
                continue;
            }

            var shopProduct = new PlayerResourceShopProduct(shopComponent, player, player, product);
            AddProductAcquiringEventHandlers(shopProduct);

            shopProducts.Add(shopProduct);
        }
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
        Update();
    }

    private void MilitaryBase_RoomUpgraded(RoomUpgradedEventArgs e)
    {
        // A strong box (treasury) upgrade changes which cash packs apply, so only cash products are
        // rebuilt and appended at the list end.
        if (e.UpgradedImprovement == RoomImprovementName.StrongBox)
        {
            RemoveProducts(PlayerResourceType.Cash);
            AddProducts(PlayerResourceType.Cash);

            OnProductsUpdated();
        }
    }

    private void ShopProductAcquiring_AcquiringStarted(IShopProductAcquiring shopProductAcquiring)
    {
        OnProductAcquiringStarted();
    }

    private void ShopProductAcquiring_AcquireFinished(IShopProductAcquiring shopProductAcquiring)
    {
        // Finishing an acquire only forwards the notification here. The list itself is rebuilt on
        // Update or on player updates.
        OnProductAcquiringFinished();
    }
}
