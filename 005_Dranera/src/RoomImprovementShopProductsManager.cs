/*
 * Builds one product for each shop-visible improvement of every room, ordered by room and then by
 * each room's improvement configs. The list stays empty until the military base is initialized. It
 * is rebuilt on each Update and on each player update. Every product gets a new-arrival marker
 * that is checked when the product is created. Its acquiring events are forwarded as this
 * manager's notifications.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

public sealed class RoomImprovementShopProductsManager : ShopProductsManager
{
    private readonly Player player;
    private readonly MilitaryBase militaryBase;

    private readonly
        GameConfigProvider cfg = new GameConfigProvider();

    private readonly List<ShopProduct> shopProducts = new List<ShopProduct>();

    public RoomImprovementShopProductsManager(Player player)
    {
        this.player = player;

        militaryBase = player.MilitaryBase;

        player.Updated += Player_Updated;
    }

    public override void Update()
    {
        InitializeProducts();
        OnProductsUpdated();
    }

    public override IList<ShopProduct> GetProducts()
    {
        return shopProducts;
    }

    private void ClearProductsList()
    {
        foreach (var shopProduct in shopProducts)
        {
            RemoveProductAcquiringEventHandlers(shopProduct);
        }

        shopProducts.Clear();
    }

    private void InitializeProducts()
    {
        ClearProductsList();

        // Enum.GetValues returns the rooms in ascending order of their underlying values, which
        // fixes the room order in the list.
        var roomNames = (RoomName[])Enum.GetValues(typeof(RoomName));

        if (militaryBase.IsInitialized)
        {
            foreach (var roomName in roomNames)
            {
                // The local hides the field, so this.shopProducts is needed to reach the list.
                var shopProducts = GetRoomUpgradesList(roomName);
                this.shopProducts.AddRange(shopProducts);
            }
        }
    }

    /// <summary>
    /// With a null match every visible improvement is kept, and a predicate narrows the result
    /// further.
    /// </summary>
    private IEnumerable<ShopProduct> GetRoomUpgradesList(RoomName roomName, Predicate<RoomImprovement> match = null)
    {
        var confs = cfg.GetRoomImprovementConfigs(roomName);
        var shopProducts = new List<ShopProduct>();

        var room = militaryBase.GetRoom(roomName);

        foreach (var conf in confs)
        {
            // Each config's name selects the room's improvement, so the products follow config
            // order.
            var improvement = room.GetImprovement(conf.Name);

            var isMatch = match == null || match(improvement);

            if (improvement.IsVisibleInShop && isMatch)
            {
                var shopProduct = CreateShopProduct(improvement, room, conf);
                shopProducts.Add(shopProduct);
            }
        }

        return shopProducts;
    }

    private ShopProduct CreateShopProduct(RoomImprovement improvement, Room room,
        Dranera.PocketTroopers.Common.Configuration.RoomImprovementConfig config)
    {
        var newArrivalIndicatorHandler = new ImprovementShopProductNewArrivalMarker(militaryBase, improvement);

        var shopProduct = new RoomImprovementShopProduct(newArrivalIndicatorHandler,
            player, room, improvement, config);

        // The identity includes the improvement's current level, so each rebuild checks the marker
        // against that level.
        newArrivalIndicatorHandler.TrySetNewArrival();

        AddProductAcquiringEventHandlers(shopProduct);

        return shopProduct;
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

    private void ShopProductAcquiring_AcquiringStarted(IShopProductAcquiring shopProductAcquiring)
    {
        OnProductAcquiringStarted();
    }

    private void ShopProductAcquiring_AcquireFinished(IShopProductAcquiring shopProductAcquiring)
    {
        // Finishing an acquire only forwards the notification here. The list is rebuilt on Update
        // or on player updates.
        OnProductAcquiringFinished();
    }
}
