/*
 * Sells a VIP subscription, identified by the config id, for in-game money. The price is fixed at
 * construction: the discount price if the player already has an active subscription, otherwise the
 * regular price. Acquire subscribes to the player's VipSubscriptionChanged and calls
 * AddVipSubscription with the id; the first change unsubscribes the handler and raises the success
 * signal.
 */
using System;
using Dranera.PocketTroopers.Common.Configuration;

public sealed class VipSubscriptionShopProduct : ShopProduct
{
    private readonly Player player;
    private readonly IHasResources resources;
    private readonly VipSubscriptionConfig vipSubscriptionConfig;
    private readonly string id;
    private readonly Price price;

    public VipSubscriptionShopProduct(Player player, IHasResources resources, VipSubscriptionConfig vipSubscriptionConfig)
        : base(ShopProductType.PowerUp, new ShopProductAlwaysNotNewMarker())
    {
        this.player = player;
        this.resources = resources;
        this.vipSubscriptionConfig = vipSubscriptionConfig;
        Duration = vipSubscriptionConfig.Duration;
        id = vipSubscriptionConfig.Id;
        // GetPrice reads this.player, so the player must be assigned before this call.
        price = GetPrice(vipSubscriptionConfig);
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
        get { return Loc.GetTranslation("PopupShop", id); }
    }

    public override string ProductDescription
    {
        get { return GetDescription(Duration); }
    }

    public override string FormatedPrice
    {
        get { return FormatNumberWithDelimiters.GetFormatedDouble(price.InGameCurrency.Real); }
    }

    public bool IsDiscountAvailable
    {
        // Evaluated live, while the price was chosen once at construction, so the two can disagree
        // if the subscription state changes afterwards.
        get { return player.VipSubscription.IsActive; }
    }

    public TimeSpan Duration { get; private set; }

    public string DiscountValueText
    {
        get { return GetDiscountValueText(vipSubscriptionConfig.DiscountValuePercent); }
    }

    public override bool CanAcquire()
    {
        return IsEnoughMoney;
    }

    public override void Acquire()
    {
        base.Acquire();
        player.VipSubscriptionChanged += Player_VipSubscriptionChanged;
        player.AddVipSubscription(id);
    }

    private Price GetPrice(VipSubscriptionConfig vipSubscriptionConfig)
    {
        Dranera.PocketTroopers.Common.Money price = vipSubscriptionConfig.RegularPrice;
        if (player.VipSubscription.IsActive)
        {
            price = vipSubscriptionConfig.DiscountPrice;
        }

        // Rebuilt from the real and virtual parts of whichever price was chosen above.
        return new Price(price.Real, price.Virtual);
    }

    private string GetDescription(TimeSpan duration)
    {
        var locId = "VipSubscriptionDescription";
        // The renew text is chosen from the global game's player, not the player this product was
        // built with.
        if (GameContext.Game.Player.VipSubscription.IsActive)
        {
            locId = "VipSubscriptionRenewDescription";
        }

        string days;
        // Only whole days count. For example, 30 days gives "30 days", while 1 day and 12 hours,
        // or anything under two days, uses the "1 day" text.
        if (duration.Days > 1)
        {
            days = string.Format(Loc.GetTranslation("Time", "{0} days"), duration.Days);
        }
        else
        {
            days = Loc.GetTranslation("Time", "1 day");
        }

        string translation = Loc.GetTranslation("PopupShop", locId);
        var description = string.Format(translation, days);

        return description;
    }

    private string GetDiscountValueText(double discountValue)
    {
        // The fraction is scaled to a percentage, so 0.25 becomes 25 and the text becomes "-25%".
        string value = FormatNumberWithDelimiters.GetFormatedDouble(discountValue * 100, ',', '.');
        string text = string.Format("-{0}%", value);
        return text;
    }

    private void Player_VipSubscriptionChanged()
    {
        // Unsubscribing on the first change keeps later subscription changes from raising the
        // success signal again.
        player.VipSubscriptionChanged -= Player_VipSubscriptionChanged;
        OnAcquireSucceeded();
    }
}
