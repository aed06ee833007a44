/*
 * Displays a shop entry for a rewarded-video product and switches it between a locked state, while
 * the product's timer still has time remaining, and an unlocked state that shows the price.
 * Initialize and UpdateView both rebind the timer view to the product's timer and recompute the
 * lock. When the countdown finishes, the view calls UpdateView on itself, so the entry unlocks
 * without any outside call. Tapping while acquiring is available goes straight to Acquire;
 * otherwise a localized hint is shown and a warning is logged.
 */
using System;
using Fyber;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Analytics;
using Dranera.PocketTroopers.Logic;
using Dranera.PocketTroopers.Login;
using Dranera.PocketTroopers.Services;
using Dranera.PocketTroopers.Tutorial;
using Dranera.PocketTroopers.ValueObjects;
using UnityEngine;

public sealed class AdvertisementProductView : ShopProductView
{
	[TooltipAttribute("Reference to the sprite, showing specific picture for the product.")]
	[SerializeField]
	private UITexture productPicture;

	[SerializeField]
	[TooltipAttribute("Label, showing the information about what the player get buying this item.")]
	private UILabel descriptionLabel;

	[SerializeField]
	[TooltipAttribute("Label, indicating the value timer when product locked.")]
	private UILabel lockedValueLabel;

	[SerializeField]
	[TooltipAttribute("Lock root object.")]
	private GameObject lockObjectRoot;

	[TooltipAttribute("Script responsible for visualization of countdown of shop product's timer.")]
	[SerializeField]
	private UITimerView timerView;

    /// <summary>
    /// True while the product's timer has more than zero left; it casts Product to
    /// AdvertisementProduct, so the cast throws for any other product type, which CanShow keeps
    /// this view from receiving.
    /// </summary>
    private bool IsTimerInProgress
    {
        get
        {
            var product = (AdvertisementProduct)Product;
            return product.Timer.TimeRemaining > TimeSpan.Zero;
        }
    }

	/// <summary>
	/// Subscribes once for the view's lifetime; InitializeTimer later takes this same handler off
	/// and puts it back.
	/// </summary>
	private void Awake()
	{
        timerView.CountdownFinished += TimerView_CountdownFinished;
	}

    public override void Initialize(ShopProduct product)
    {
        base.Initialize(product);
        descriptionLabel.text = product.Description;
        SetPictureForSprite(productPicture, "WatchAD");

        InitializeTimer(((AdvertisementProduct)Product).Timer);
        SetLockedState(IsTimerInProgress);
    }

    public override void UpdateView()
    {
        base.UpdateView();
        InitializeTimer(((AdvertisementProduct)Product).Timer);
        SetLockedState(IsTimerInProgress);
    }

    /// <summary>
    /// Sets the sort order against other shop entries: after gold and social-group entries (returns
    /// 1), before player-resource entries (returns -1), and by the base rule for every other view
    /// type.
    /// </summary>
    public override int CompareTo(ShopProductView other)
	{
        if (other is GoldProductView)
        {
            return 1;
        }

        if (other is PlayerResourceProductView)
        {
            return -1;
        }

        if (other is SocialNetworkGroupJoinProductView)
        {
            return 1;
        }

        return base.CompareTo(other);
	}

    public override bool CanShow(Type productType)
    {
        return productType == typeof(AdvertisementProduct);
    }

    protected override void OnAcquiringAvailable()
    {
        Acquire ();
    }

    protected override void OnAcquiringUnavailable()
    {
        string translation = Loc.GetTranslation("Hints", "RewardedVideoNotAvailable");
        Singleton<UIHintController>.Instance.ShowHint(translation, Color.white);
        Logger.LogWarning("Trying to execute OnAcquiringUnavailable method on Advertisement Shop Product that not makes sense.", "UNGROUPED");
    }

    private void InitializeTimer(ITimer timer)
    {
        // Detaching before Show and reattaching after it leaves a single subscription however
        // often this runs, since Awake has already added one.
        timerView.CountdownFinished -= TimerView_CountdownFinished;
        var info = new TimerDrawInfo(timer, TimeSpanStringFormat.ShortCoupleTimeComponent);
        timerView.Show(info);
        timerView.CountdownFinished += TimerView_CountdownFinished;
    }

    private void TimerView_CountdownFinished()
    {
        UpdateView();
    }

    private void SetLockedState(bool isLocked)
    {
        // The timer view writes the countdown into lockedValueLabel while locked; when unlocked
        // that label is blanked and the price view is shown instead.
        timerView.SetLabelToDisplay(lockedValueLabel);
        lockObjectRoot.SetActive(isLocked);
        PriceView.gameObject.SetActive(!isLocked);
        if (isLocked)
        {
            descriptionLabel.text = Product.Description;
        }
        else
        {
            lockedValueLabel.text = string.Empty;
        }
    }
}
