/*
 * Buys a configured resource product, identified by its id, with in-game money through the shop
 * component's BuyResourceProduct. The constructor takes the display name, price and resource kind
 * from the given product. The description is looked up again in the config each time it is read.
 * On success the product is found in the config again by the returned id to get its type and name
 * for analytics. Then the returned money, skill points and soldier experience are applied and the
 * success signal is raised. A failed operation raises the failure signal.
 */
using System;
using ProductType = Dranera.PocketTroopers.Common.ProductType;
using Dranera.Unity.Common.Core;
using UnityEngine;
using Money = Dranera.PocketTroopers.Common.Money;
using Product = Dranera.PocketTroopers.Common.ResourceProduct;

/// <summary>
/// Product bought with in-game money through the server; grants cash for Money products and skill
/// points for all other types.
/// </summary>
public sealed class PlayerResourceShopProduct : ShopProduct
{
    private readonly IShopComponent shopComponent;
    private readonly Player player;
    private readonly IHasResources resources;
    private readonly string id;
    private readonly Price price;
    private readonly string formatedPrice;
    private readonly string name;
    private readonly GameConfigProvider cfg = new GameConfigProvider();

    public PlayerResourceShopProduct(
            IShopComponent shopComponent,
            Player player,
            IHasResources resources, 
            Product product)
        : base(ShopProductType.Resource, new ShopProductAlwaysNotNewMarker())
    {
        this.shopComponent = shopComponent;
        this.player = player;
        this.resources = resources;
        name = Loc.GetTranslation("ProductInfo", product.Name);
        id = product.Id;
        price = new Price(product.Price);
        // Any type other than Money maps to skill points here, while GetShopProductType throws for
        // types other than Money and SkillPoints.
        Resource = product.Type == ProductType.Money ? PlayerResourceType.Cash : PlayerResourceType.SkillPoints;
        // Formatted once from the real part of the in-game price; later price changes in the
        // config do not reach this text.
        formatedPrice = FormatNumberWithDelimiters.GetFormatedLongInteger(price.InGameCurrency.Real);
    }

    public PlayerResourceType Resource { get; private set; }

    public override Price Price
    {
        get { return price; }
    }

    public override bool IsEnoughMoney
    {
        // Affordability is checked against the injected resources holder, while coins spent on
        // success are measured from player.Money.
        get { return resources.Money.IsEnough(Price.InGameCurrency); }
    }

    public override string Name
    {
        get { return name; }
    }

    public override string ProductDescription
    {
        get
        {
            // The product is fetched from the config on every read, so the text follows the
            // current config and day income.
            var product = cfg.GetShopProduct(id);
            return GetDescription(product);
        }
    }

    public override string FormatedPrice
    {
        get { return formatedPrice; }
    }

    public string PictureName
    {
        get { return ProductIdToProductIconNameMapper.ProductIdToIconSpriteName(id, Resource); }
    }

    public override bool CanAcquire()
    {
        return IsEnoughMoney;
    }

    public override void Acquire()
    {
        base.Acquire();
        BuyProduct(id);
    }

    private string GetDescription(Product product)
    {
        switch (product.Type)
        {
            case ProductType.Money:
                // Cash content depends on the rounded day income passed in, and the description
                // shows the Virtual part of the returned money.
                var content = (Money)cfg.GetProductContent(product, GetDayIncomeCash());
                string amount = FormatNumberWithDelimiters.GetFormatedLongInteger(content.Virtual);
                return string.Format(Loc.GetTranslation("ProductInfo", "{0} cash"), amount);
            
            default:
                // Every non-Money type shows product.Data, cast to long, as a star count.
                string stars = FormatNumberWithDelimiters.GetFormatedLongInteger((long)product.Data);
                return string.Format(Loc.GetTranslation("ProductInfo", "{0} stars"), stars);
        }
    }

    private int GetDayIncomeCash()
    {
        // Rounds the float income to the nearest whole number, e.g. 980.3 becomes 980.
        return (int)Mathf.Round((float)player.StrongBox.DayIncomeCash);
    }

    private void BuyProduct(string productId)
    {
        var buyOperation = shopComponent.BuyResourceProduct(productId);
        buyOperation.Succeeded += BuyProductOperation_Succeeded;
        buyOperation.Failed += delegate { OnAcquireFailed(); };
        buyOperation.Send();
    }

    private void BuyProductOperation_Succeeded(ProductOperationEventArgs e)
    {
        PlayerResourceType shopProductType = GetShopProductType(e.ProductId);
        // This must be computed before SetResources replaces the player's money, e.g. 1000 held -
        // 800 returned = 200 coins spent.
        int coinsSpent = player.Money.Real - e.Money.Real;

        // GetShopProductType throws for a missing id or a type other than Money or SkillPoints. In
        // that case nothing is applied and no success signal is raised.
        LogProductPurchase(shopProductType, GetShopProductName(e.ProductId), coinsSpent);

        resources.SetResources(e.Money, e.SkillPoints);
        // A soldier experience pack adds soldier experience, which the resources holder does not keep.
        player.Resources.SetSoldierXP(e.SoldierXP);
        Logger.Log(string.Format("Updating player money to {0}", e.Money), "PURCHASE", LogLevel.Debug);
        Logger.Log(string.Format("Updating player skill points to {0}", e.SkillPoints), "PURCHASE", LogLevel.Debug);
        OnAcquireSucceeded();
    }

    private string GetShopProductName(string productId)
    {
        Product shopProduct = cfg.GetShopProduct(productId);
        return shopProduct.Name;
    }

    private PlayerResourceType GetShopProductType(string productId)
    {
        Product shopProduct = cfg.GetShopProduct(productId);

        if (shopProduct != null)
        {
            switch (shopProduct.Type)
            {
                case ProductType.Money:
                    return PlayerResourceType.Cash;
                case ProductType.SkillPoints:
                    return PlayerResourceType.SkillPoints;
                default:
                    throw new ArgumentException(string.Format("There is no product type: {0}", shopProduct.Type));
            }
        }
        throw new ArgumentException(string.Format("Cannot find in configuration product with id {0}", productId));
    }

    private void LogProductPurchase(PlayerResourceType resourceType, string productName, int coinsSpent)
    {
        AnalyticLogger.LogProductPurchase(resourceType.ToString(), productName, 0, 0, coinsSpent);
        LogCoinsSpent(coinsSpent, resourceType);
    }

    private void LogCoinsSpent(int amount, PlayerResourceType resourceType)
    {
        // Only positive amounts are logged, so a purchase that leaves real money unchanged or
        // higher logs no spend.
        if (amount > 0)
        {
            // This stays null for any resource type without a listed reason, and then nothing is
            // logged.
            AnalyticLogger.CoinsSpentReason? reasonForSpentCoins = null;
            
            switch (resourceType)
            {
                case PlayerResourceType.Cash:
                    reasonForSpentCoins = AnalyticLogger.CoinsSpentReason.HQ;
                    break;
                case PlayerResourceType.SkillPoints:
                    reasonForSpentCoins = AnalyticLogger.CoinsSpentReason.Generator;
                    break;
            }

            if (reasonForSpentCoins.HasValue)
            {
                AnalyticLogger.LogCoinsSpent(reasonForSpentCoins.Value, amount);
            }
        }
    }
} 
