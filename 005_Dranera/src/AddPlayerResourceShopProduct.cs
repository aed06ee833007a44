/*
 * Buys a fixed amount of one player resource with in-game money through the shop component. The
 * constructor prices the purchase once, from the game config, using the resource type, the amount
 * and the player's daily cash income rounded to an int; the price is not recomputed later. Acquire
 * sends a BuyResource operation. On success it logs the coins spent, writes the returned money and
 * skill points onto the player, then raises the success signal. On failure it raises the failure
 * signal. Name and description are empty strings.
 */
using Dranera.Unity.Common.Core;
using ResourceType = Dranera.PocketTroopers.Common.ResourceType;
using Money = Dranera.PocketTroopers.Common.Money;

public sealed class AddPlayerResourceShopProduct : ShopProduct
{
    private readonly IHasResources resources;
    private readonly IShopComponent shopComponent;
    private readonly PlayerResourceType resourceType;
    private readonly int amount;
    private readonly Player player;
    private Price price;
    private readonly GameConfigProvider cfg = new GameConfigProvider();

    public AddPlayerResourceShopProduct(
            Player player,
            IShopComponent shopComponent, 
            PlayerResourceType resourceType,
            int amount) 
        : base(ShopProductType.Resource, new ShopProductAlwaysNotNewMarker())
    {
        this.player = player;
        this.shopComponent = shopComponent;
        this.resourceType = resourceType;
        this.amount = amount;
        // The player doubles as the resource holder, so money checks and resource updates go to
        // the same object.
        resources = player;
        // The price depends on the day income at construction time, so a product built before the
        // income changes keeps its old price.
        Money resourcePrice = cfg.GetResourcePrice(resourceType, amount, GetDayIncomeCash());
        price = new Price(resourcePrice);
    }

    public override Price Price
    {
        get { return price; }
    }

    public override bool IsEnoughMoney
    {
        get { return resources.Money.IsEnough(Price.InGameCurrency); }
    }

    public override string Name
    {
        get { return string.Empty; }
    }

    public override string ProductDescription
    {
        get { return string.Empty; }
    }

    public override string FormatedPrice
    {
        get { return FormatNumberWithDelimiters.GetFormatedLongInteger(Price.InGameCurrency.Real); }
    }

    public override bool CanAcquire()
    {
        return IsEnoughMoney;
    }

    public override void Acquire()
    {
        base.Acquire();
        // PlayerResourceType and ResourceType number gold, cash and skill points alike.
        ResourceType preferredResourceType = (ResourceType)resourceType;

        IAsyncOperation<PlayerResourcesEventArgs> buyOperation = shopComponent.BuyResource(amount, preferredResourceType);
        // Success applies the new resources; failure calls OnAcquireFailed so listeners waiting
        // for a result get a signal.
        buyOperation.Succeeded += Operation_Succeeded;
        buyOperation.Failed += delegate { OnAcquireFailed(); };
        buyOperation.Send();
    }

    private int GetDayIncomeCash()
    {
        var actualDayIncomeCash = player.StrongBox.DayIncomeCash;
        // The float income is rounded to the nearest whole number before use, so for example
        // 1234.6 becomes 1235.
        return (int)UnityEngine.Mathf.Round((float)actualDayIncomeCash);
    }

    private void LogResourcePurchase(PlayerResourcesEventArgs e)
    {
        // This compares the skill points held now with the server's new values, so it must run
        // before SetResources overwrites them. A rise in skill points logs the spend under
        // Generator and anything else under HQ. Coins spent are the current real money minus the
        // returned real money, e.g. 500 - 350 = 150.
        var skillPointsSpent = resources.SkillPoints < e.SkillPoints;
        var reasonForSpentCoins = skillPointsSpent ? AnalyticLogger.CoinsSpentReason.Generator : AnalyticLogger.CoinsSpentReason.HQ;
        var coinsSpent = resources.Money.Real - e.Money.Real;

        AnalyticLogger.LogCoinsSpent(reasonForSpentCoins, coinsSpent);
    }

    private void Operation_Succeeded(PlayerResourcesEventArgs e)
    {
        // Logging comes first because it reads the pre-purchase resources that the next line
        // replaces.
        LogResourcePurchase(e);
        resources.SetResources(e.Money, e.SkillPoints);
        OnAcquireSucceeded();
    }
} 
