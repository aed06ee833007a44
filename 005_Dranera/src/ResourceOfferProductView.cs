/*
 * Shows a timed resource offer bought through an in-app purchase. It lists the offer's rewards in
 * a column of resource views, tints the backgrounds by offer type, and runs a countdown from the
 * product's timer. When the countdown finishes, the offer section of the shop is refreshed. Before
 * a purchase, the product is registered with a visual effect tied to this view's transform.
 */
using System;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;
using UnityEngine;

public class ResourceOfferProductView : InAppPurchaseProductView
{
	[Tooltip("Reference to the sprite, showing specific picture for the product.")]
	[SerializeField]
	private UITexture productPicture;

	[Tooltip("Script responsible for visualization of countdown of shop product's timer.")]
	[SerializeField]
	private UITimerView timerView;

	[Tooltip("Component responsible for visualization of rewards layout.")]
	[SerializeField]
	private UILayout layout;

	[Tooltip("Components responsbile for visualization of resource amount.")]
	[SerializeField]
	private ResourceView[] resourceViews;

	[SerializeField]
	private UIWidget rewardBackground;

	[SerializeField]
	private UISprite[] productBackgrounds;

	[SerializeField]
	private GameColorsSettings gameColorsSettings;

	private ResourceOfferProduct resourceOfferProduct;

	private ResourceOfferProductAcquireEffect visualEffect;

	private void Awake()
	{
		timerView.CountdownFinished += TimerView_CountdownFinished;
		// The effect is created once per view and reused for every product this view is
		// initialized with.
		visualEffect = new ResourceOfferProductAcquireEffect(base.transform);
	}

	public override void Initialize(ShopProduct product)
	{
		base.Initialize(product);
		// The cast product is cached, because CompareTo reads it directly from other instances of
		// this view.
		resourceOfferProduct = (ResourceOfferProduct)(object)product;
		SetupRewards(resourceOfferProduct);
		ShopProductView.SetPictureForSprite(productPicture, resourceOfferProduct.PictureName, true);
		SetupProductBackground();
		ITimer timer = resourceOfferProduct.Timer;
		TimerDrawInfo timerInfo = new TimerDrawInfo(timer, TimeSpanStringFormat.ShortCoupleTimeComponent);
		timerView.Show(timerInfo);
	}

	/// <summary>
	/// Sorts after content offer views. Among resource offers, the order follows the
	/// ResourceOfferProductType value, and any other comparison goes to the base class.
	/// </summary>
	public override int CompareTo(ShopProductView other)
	{
		if (other is ContentOfferProductView)
		{
			return 1;
		}
		if (other is ResourceOfferProductView)
		{
			ResourceOfferProductView other2 = other as ResourceOfferProductView;
			return resourceOfferProduct.ResourceOfferProductType.CompareTo(other2.resourceOfferProduct.ResourceOfferProductType);
		}
		return base.CompareTo(other);
	}

	public override bool CanShow(Type productType)
	{
		return productType == typeof(ResourceOfferProduct);
	}

	protected override void OnAcquiringAvailable()
	{
		// Registration comes before Acquire, so the effect already knows the product when the
		// purchase proceeds.
		visualEffect.RegisterProduct(resourceOfferProduct);
		Acquire();
	}

	protected override void OnAcquiringUnavailable()
	{
		// Reaching the unavailable path for a resource offer raises InvalidOperationException.
		throw new InvalidOperationException();
	}

	private void SetupRewards(ResourceOfferProduct product)
	{
		// Reward i fills slot i, and slots beyond the reward count are hidden. If there are more
		// rewards than slots, the extra rewards get no view.
		for (int i = 0; i < resourceViews.Length; i++)
		{
			ResourceView resourceView = resourceViews[i];
			if (product.Rewards.Count > i)
			{
				ResourceOfferReward resourceOfferReward = product.Rewards[i];
				resourceView.gameObject.SetActive(value: true);
				resourceView.ShowResource(resourceOfferReward.RewardType, resourceOfferReward.Amount);
			}
			else
			{
				resourceView.gameObject.SetActive(value: false);
			}
		}
		// The height grows by 80 per reward plus 20, while the width is kept. For example, 3
		// rewards give 80*3+20 = 260, and no rewards give 20.
		rewardBackground.SetDimensions(rewardBackground.width, 80 * product.Rewards.Count + 20);
		// Repositioning after the slots are toggled lets the layout use the current set of active
		// views.
		layout.Reposition();
	}

	private void SetupProductBackground()
	{
		Color resourceOfferColor = gameColorsSettings.GetResourceOfferColor(resourceOfferProduct.ResourceOfferProductType);
		for (int i = 0; i < productBackgrounds.Length; i++)
		{
			productBackgrounds[i].color = resourceOfferColor;
		}
	}

	private void TimerView_CountdownFinished()
	{
		// Only the offer section is refreshed when the timer runs out.
		PopupManager.RefreshShop(ShopProductType.Offer);
	}
}
