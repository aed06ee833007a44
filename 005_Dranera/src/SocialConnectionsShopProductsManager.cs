/*
 * Offers one join product for each group available across the player's social connections. The
 * list is rebuilt on each Update, player update, connect and disconnect. Each rebuild detaches
 * handlers from the old products and groups, gathers the available groups, subscribes to their
 * Joined events and creates the products. A group join, or any product's acquire finishing,
 * forwards acquiring finished and triggers another rebuild.
 */
using System.Collections.Generic;

public class SocialConnectionsShopProductsManager : ShopProductsManager
{
    private readonly SocialConnections socialConnections;
    private readonly List<ShopProduct> shopProducts = new List<ShopProduct>();
    /// <summary>
    /// These groups are kept so their Joined handlers can be detached on the next rebuild.
    /// </summary>
    private readonly List<SocialNetworkGroup> groups = new List<SocialNetworkGroup>();

    public SocialConnectionsShopProductsManager(Player player)
    {
        socialConnections = player.SocialConnections;
        socialConnections.ConnectSucceeded += SocialConnections_ConnectSucceeded;
        socialConnections.DisconnectSucceeded += SocialConnections_DisconnectSucceeded;

        player.Updated += Player_Updated;
    }

    public override void Update()
    {
        ClearProductsList();
        // Old groups are released before new ones are fetched, so a group that is still available
        // isn't subscribed twice.
        ClearGroupsList();

        var groupsToJoin = GetGroupsToJoin();

        CacheGroups(groupsToJoin);

        AddNewProducts(groupsToJoin);

        OnProductsUpdated();
    }

    public override IList<ShopProduct> GetProducts()
    {
        return shopProducts;
    }

    private void HandleGroupJoin()
    {
        // The Joined event and every acquire result, success or failure, end up here, and each one
        // forwards finished and rebuilds.
        OnProductAcquiringFinished();
        Update();
    }

    private void AddNewProducts(IEnumerable<SocialNetworkGroup> groups)
    {
        foreach (var group in groups)
        {
            var product = new SocialNetworkGroupJoinShopProduct(group);

            shopProducts.Add(product);
        }
        // Handlers are attached in one pass after all products have been added.
        AddProductsEventHandlers();
    }

    private void ClearProductsList()
    {
        RemoveProductsEventHandlers();

        shopProducts.Clear();
    }

    private void CacheGroups(IList<SocialNetworkGroup> groups)
    {
        this.groups.AddRange(groups);

        foreach (var group in groups)
        {
            group.Joined += Group_Joined;
        }
    }

    private void ClearGroupsList()
    {
        foreach (var group in groups)
        {
            group.Joined -= Group_Joined;
        }

        groups.Clear();
    }

    private IList<SocialNetworkGroup> GetGroupsToJoin()
    {
        var result = new List<SocialNetworkGroup>();

        // Groups from all connections are concatenated in connection order, and duplicates are not
        // removed.
        foreach (var socialConnection in socialConnections)
        {
            var availableGroups = socialConnection.AvailableGroups;
            result.AddRange(availableGroups);
        }

        return result;
    }

    private void AddProductsEventHandlers()
    {
        foreach (var shopProduct in shopProducts)
        {
            AddProductAcquiringEventHandlers(shopProduct);
        }
    }

    private void RemoveProductsEventHandlers()
    {
        foreach (var shopProduct in shopProducts)
        {
            RemoveProductAcquiringEventHandlers(shopProduct);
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

    private void SocialConnections_ConnectSucceeded()
    {
        Update();
    }

    private void SocialConnections_DisconnectSucceeded(System.EventArgs e)
    {
        Update();
    }

    private void Player_Updated()
    {
        Update();
    }

    private void Group_Joined(string groupName)
    {
        HandleGroupJoin();
    }

    private void ShopProductAcquiring_AcquiringStarted(IShopProductAcquiring shopProductAcquiring)
    {
        OnProductAcquiringStarted();
    }

    private void ShopProductAcquiring_AcquireFinished(IShopProductAcquiring shopProductAcquiring)
    {
        // Failed acquires take this path too, so they also rebuild the list.
        HandleGroupJoin();
    }
}
