/*
 * Sells the unlock of the arsenal's extra slots as a power-up. The price and the slot count are
 * read once from the game config at construction, and affordability compares the resource holder's
 * money with the in-game price. Acquire subscribes to the arsenal's unlock event and then asks the
 * arsenal to unlock; the handler unsubscribes and raises the success signal.
 */
using System.Globalization;

public sealed class UnlockArsenalExtraSlotsShopProduct : ShopProduct
{
    private readonly Army army;
    private readonly IHasResources resources;
    private readonly Price price;
    private readonly int parameterValue;

    public UnlockArsenalExtraSlotsShopProduct(
        ShopProductNewArrivalMarker newArrivalMarker,
        Army army,
        IHasResources resources)
        : base(ShopProductType.PowerUp, newArrivalMarker)
    {
        this.army = army;
        this.resources = resources;
        var extraSlots = new GameConfigProvider();
        price = new Price(extraSlots.GetArsenalExtraSlotsPrice());
        parameterValue = extraSlots.GetArsenalExtraSlotsCount();
    }

    public override Price Price
    {
        get { return price; }
    }

    public override bool IsEnoughMoney
    {
        get { return resources.Money.IsEnough(price.InGameCurrency); }
    }

    public override string Name
    {
        get { return Loc.GetTranslation("PopupShop", "ArsenalExtraSlotsName"); }
    }

    public override string ProductDescription
    {
        get { return Loc.GetTranslation("PopupShop", "ArsenalExtraSlotsDescription"); }
    }

    public override string FormatedPrice
    {
        // Formats the real part of the in-game price.
        get { return FormatNumberWithDelimiters.GetFormatedDouble(price.InGameCurrency.Real); }
    }

    public string ParameterValue
    {
        // The invariant culture keeps the slot count free of culture-specific formatting.
        get { return parameterValue.ToString(CultureInfo.InvariantCulture); }
    }

    public override bool CanAcquire()
    {
        return IsEnoughMoney;
    }

    public override void Acquire()
    {
        base.Acquire();
        // The handler is attached before the unlock call, so an event raised during
        // UnlockArsenalExtraSlots is still caught.
        army.Arsenal.ArsenalExtraSlotsUnlocked += Arsenal_ArsenalExtraSlotsUnlocked;
        army.Arsenal.UnlockArsenalExtraSlots();
    }

    private void Arsenal_ArsenalExtraSlotsUnlocked(ArsenalExtraSlotsUnlockedEventArgs e)
    {
        army.Arsenal.ArsenalExtraSlotsUnlocked -= Arsenal_ArsenalExtraSlotsUnlocked;
        OnAcquireSucceeded();
    }
}
