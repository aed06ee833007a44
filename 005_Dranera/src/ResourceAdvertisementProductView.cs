/*
 * Shows a free resource reward that the player earns by watching a video ad. Initialize and
 * UpdateView re-read the product's CanAcquire, CanShowVideoAd and HasAvailableAdRewardTickets to
 * switch the lock overlay and the state of the video-ad button. The price view is hidden, because
 * the button stands in for it. A tap while acquiring is possible calls Acquire at once, with no
 * confirmation. Otherwise a hint explains why acquiring is unavailable. The sort order keeps gold
 * ad rewards near gold products and other ad rewards next to the paid product of the same
 * resource.
 */
using System;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;
using UnityEngine;

public sealed class ResourceAdvertisementProductView : ShopProductView
{
	/// <summary>
	/// Filled with the enum name of the resource; for example, ResourceType.Gold gives the picture
	/// name "VideoAdGold".
	/// </summary>
	private const string PICTURE_NAME_FORMAT = "VideoAd{0}";

	[Tooltip("Reference to the sprite, showing specific picture for the product.")]
	[SerializeField]
	private UITexture productPicture;

	[Tooltip("Label, showing the information about what the player get buying this item.")]
	[SerializeField]
	private UILabel descriptionLabel;

	[Tooltip("Label, indicating the value timer when product locked.")]
	[SerializeField]
	private UILabel lockedValueLabel;

	[Tooltip("Lock root object.")]
	[SerializeField]
	private GameObject lockObjectRoot;

	[Tooltip("Reference to the product background sprite.")]
	[SerializeField]
	private GameObject productBackground;

	[SerializeField]
	private VideoAdsButton videoAdsButton;

	private ResourceAdvertisementProduct ResourceAdvertisementProduct => (ResourceAdvertisementProduct)(object)base.Product;

	public override void Initialize(ShopProduct product)
	{
		base.Initialize(product);
		descriptionLabel.text = product.Description;
		ShopProductView.SetPictureForSprite(productPicture, string.Format(PICTURE_NAME_FORMAT, ResourceAdvertisementProduct.Resource), true);
		// The view is locked whenever the product reports it cannot be acquired.
		SetLockedState(!ResourceAdvertisementProduct.CanAcquire());
		SetupBattlesRequiredText();
		SetBackgroundColor(ResourceAdvertisementProduct.Resource);
	}

	/// <summary>
	/// Only the lock state and the button are refreshed here; the picture and background colour set
	/// in Initialize stay as they were.
	/// </summary>
	public override void UpdateView()
	{
		base.UpdateView();
		SetLockedState(!ResourceAdvertisementProduct.CanAcquire());
		SetupBattlesRequiredText();
	}

	/// <summary>
	/// A gold ad reward sorts after gold product views and before paid resource views. Against
	/// another ad view it is ordered by resource enum value, and it sorts after every other view.
	/// </summary>
	public override int CompareTo(ShopProductView other)
	{
		if (ResourceAdvertisementProduct.Resource == ResourceType.Gold)
		{
			if (other is GoldProductView)
			{
				return 1;
			}
			if (other is ResourceAdvertisementProductView)
			{
				ResourceAdvertisementProductView other2 = other as ResourceAdvertisementProductView;
				return ResourceAdvertisementProduct.Resource.CompareTo(other2.ResourceAdvertisementProduct.Resource);
			}
			if (other is PlayerResourceProductView)
			{
				return -1;
			}
			return 1;
		}
		// A non-gold ad reward sorts after the paid product of the same resource and otherwise
		// follows resource enum order. Ad views are compared by resource, and every other view
		// sorts before it.
		if (ResourceAdvertisementProduct.Resource != ResourceType.Gold)
		{
			if (other is PlayerResourceProductView)
			{
				PlayerResourceProduct playerResourceProduct = (PlayerResourceProduct)(object)other.Product;
				if (ResourceAdvertisementProduct.Resource == playerResourceProduct.Resource)
				{
					return 1;
				}
				return ResourceAdvertisementProduct.Resource.CompareTo(playerResourceProduct.Resource);
			}
			if (other is ResourceAdvertisementProductView)
			{
				ResourceAdvertisementProductView other3 = other as ResourceAdvertisementProductView;
				return ResourceAdvertisementProduct.Resource.CompareTo(other3.ResourceAdvertisementProduct.Resource);
			}
			return 1;
		}
		return 1;
	}

	public override bool CanShow(Type productType)
	{
		return productType == typeof(ResourceAdvertisementProduct);
	}

	protected override void OnAcquiringAvailable()
	{
		Acquire();
	}

	protected override void OnAcquiringUnavailable()
	{
		// With no ad reward tickets left, the hint tells the player that battles are required.
		// With tickets available, acquiring still failed, so the hint says the rewarded video is
		// not available.
		if (!ResourceAdvertisementProduct.HasAvailableAdRewardTickets)
		{
			string translation = Loc.GetTranslation("Hints", "BattlesRequiredAdHint");
			Singleton<UIHintController>.Instance.ShowHint(translation, Color.white);
		}
		else
		{
			string translation2 = Loc.GetTranslation("Hints", "RewardedVideoNotAvailable");
			Singleton<UIHintController>.Instance.ShowHint(translation2, Color.white);
		}
	}

	private void SetLockedState(bool isLocked)
	{
		lockObjectRoot.SetActive(isLocked);
		// When locked, the description is restored from the product. When unlocked, the locked
		// value label is emptied, so no stale text stays behind the hidden lock.
		if (isLocked)
		{
			descriptionLabel.text = Product.Description;
		}
		else
		{
			lockedValueLabel.text = string.Empty;
		}
	}

	private void SetupBattlesRequiredText()
	{
		// The price view is hidden every time, because the video-ad button takes its place.
		PriceView.gameObject.SetActive(value: false);
		// Checks run in order: if ads cannot be shown, the button is disabled with the free-price
		// text; if no tickets remain, it is disabled with the product's not-enough-views text;
		// only when both checks pass is it enabled.
		if (!ResourceAdvertisementProduct.CanShowVideoAd)
		{
			videoAdsButton.ShowDisabled(Loc.GetTranslation("PopupShop", "FreeProductPrice"));
		}
		else if (!ResourceAdvertisementProduct.HasAvailableAdRewardTickets)
		{
			videoAdsButton.ShowDisabled(ResourceAdvertisementProduct.NotEnoughViewCountDescription);
		}
		else
		{
			videoAdsButton.ShowContent(Loc.GetTranslation("PopupShop", "FreeProductPrice"));
		}
	}

	/// <summary>
	/// Gold is green and hard currency is blue. Hero points are brown, soldier XP is pink, and any
	/// other resource falls back to blue.
	/// </summary>
	private void SetBackgroundColor(ResourceType resource)
	{
		switch (resource)
		{
		case ResourceType.BattleHeroPoints:
			ShopProductView.SetWidgetsColor(productBackground, Constants.Colors.PRODUCT_BROWN);
			break;
		case ResourceType.Gold:
			ShopProductView.SetWidgetsColor(productBackground, Constants.Colors.PRODUCT_GREEN);
			break;
		case ResourceType.HardCurrency:
			ShopProductView.SetWidgetsColor(productBackground, Constants.Colors.PRODUCT_BLUE);
			break;
		case ResourceType.SoldierXP:
			ShopProductView.SetWidgetsColor(productBackground, Constants.Colors.PRODUCT_PINK);
			break;
		default:
			ShopProductView.SetWidgetsColor(productBackground, Constants.Colors.PRODUCT_BLUE);
			break;
		}
	}
}
