/*
 * Shows a paid single-resource product (hard currency, hero points or soldier XP), with its
 * background colour chosen by resource. Initialize fills the description and picture, and
 * UpdateView recolours the background after the base refresh. Buying first asks for confirmation
 * through a popup whose title and icon depend on the resource; if the price cannot be covered, a
 * dialog says so instead. After confirmation, the bought amount is shown flying from this view
 * through the shared reward-collect visualization. CompareTo groups these views with the matching
 * ad-reward views by resource type.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.App.Services.RewardCollectVisualization;
using Dranera.PocketTroopers.Common;
using UnityEngine;

public sealed class PlayerResourceProductView : ShopProductView
{
	[Tooltip("Reference to the sprite, showing specific picture for the product.")]
	[SerializeField]
	private UITexture productPicture;

	[Tooltip("Reference to the product background sprite.")]
	[SerializeField]
	private GameObject productBackground;

	[Tooltip("Label, showing the information about what the player get buying this item.")]
	[SerializeField]
	private UILabel descriptionLabel;

	/// <summary>
	/// Reads Description, unlike the pack views, which read ProductDescription. The background
	/// colour is not set here; UpdateView sets it.
	/// </summary>
	public override void Initialize(ShopProduct product)
	{
		base.Initialize(product);
		PlayerResourceProduct playerResourceProduct = (PlayerResourceProduct)(object)product;
		descriptionLabel.text = product.Description;
		ShopProductView.SetPictureForSprite(productPicture, playerResourceProduct.PictureName, true);
	}

	public override void UpdateView()
	{
		base.UpdateView();
		UpdateColor();
	}

	/// <summary>
	/// Two paid views with the same resource are ordered by Price.CompareTo. Different resources
	/// follow enum order, so a resource with a lower enum value sorts first.
	/// </summary>
	public override int CompareTo(ShopProductView other)
	{
		if (other is PlayerResourceProductView)
		{
			PlayerResourceProduct playerResourceProduct = (PlayerResourceProduct)(object)Product;
			PlayerResourceProduct playerResourceProduct2 = (PlayerResourceProduct)(object)other.Product;
			if (playerResourceProduct.Resource == playerResourceProduct2.Resource)
			{
				return playerResourceProduct.Price.CompareTo(playerResourceProduct2.Price);
			}
			return playerResourceProduct.Resource.CompareTo(playerResourceProduct2.Resource);
		}
		if (other is ResourceAdvertisementProductView)
		{
			PlayerResourceProduct playerResourceProduct3 = (PlayerResourceProduct)(object)Product;
			ResourceAdvertisementProduct resourceAdvertisementProduct = (ResourceAdvertisementProduct)(object)other.Product;
			// For the same resource, the paid product sorts before the ad-reward product (-1).
			// This matches the +1 that ResourceAdvertisementProductView returns in the mirrored
			// case.
			if (playerResourceProduct3.Resource == resourceAdvertisementProduct.Resource)
			{
				return -1;
			}
			return playerResourceProduct3.Resource.CompareTo(resourceAdvertisementProduct.Resource);
		}
		// Any other kind of view sorts before this one.
		return 1;
	}

	public override bool CanShow(Type productType)
	{
		return productType == typeof(PlayerResourceProduct);
	}

	protected override void OnAcquiringAvailable()
	{
		// A resource outside the three cases keeps an empty title and the Alert icon, and the
		// popup is still shown.
		string message = string.Empty;
		ConfirmPopupIcon icon = ConfirmPopupIcon.Alert;
		PlayerResourceProduct playerResourceProduct = (PlayerResourceProduct)(object)Product;
		switch (playerResourceProduct.Resource)
		{
		case ResourceType.HardCurrency:
			message = Loc.GetTranslation("PopupConfirm", "BuyCashTitle");
			icon = ConfirmPopupIcon.Cash;
			break;
		case ResourceType.BattleHeroPoints:
			message = Loc.GetTranslation("PopupConfirm", "BuyStarsTitle");
			icon = ConfirmPopupIcon.SkillPoints;
			break;
		case ResourceType.SoldierXP:
			message = Loc.GetTranslation("PopupConfirm", "BuySoldierExperienceTitle");
			icon = ConfirmPopupIcon.SoldierExperience;
			break;
		}
		// The body text is the same for every resource; only the title and icon change.
		string translation = Loc.GetTranslation("PopupConfirm", "DefaultBuyMessage");
		ShowAcquireConfirmationPopup(message, icon, translation);
	}

	protected override void OnAcquiringUnavailable()
	{
		// The two null arguments are passed through to the dialog unchanged.
		PopupManager.ShowCannotCoverPriceDialog(Product.Price, null, null);
	}

	protected override void OnAcquireConfirmed()
	{
		// The base confirmation runs first, so the effect plays only after it has returned.
		base.OnAcquireConfirmed();
		ShowCollectEffect();
	}

	private void ShowCollectEffect()
	{
		RewardCollectVisualizationSettings rewardCollectVisualizationSettings = GetRewardCollectVisualizationSettings();
		PlayerResourceProduct playerResourceProduct = (PlayerResourceProduct)(object)Product;
		// Only the field that matches the product's resource is set, so any other resource
		// produces a reward with no component filled in.
		PlayerReward playerReward = new PlayerReward();
		if (playerResourceProduct.Resource == ResourceType.HardCurrency)
		{
			// The bought hard-currency amount goes in Money's second argument, with 0 as the
			// first.
			playerReward.Money = new Money(0, playerResourceProduct.ResourceAmount);
		}
		else if (playerResourceProduct.Resource == ResourceType.BattleHeroPoints)
		{
			playerReward.SkillPoints = playerResourceProduct.ResourceAmount;
		}
		else if (playerResourceProduct.Resource == ResourceType.SoldierXP)
		{
			playerReward.SoldierXP = playerResourceProduct.ResourceAmount;
		}
		LazyPersistentSingleton<RewardCollectVisualization>.Instance.VisualizeCollect(playerReward, rewardCollectVisualizationSettings);
	}

	/// <summary>
	/// All three reward components start from this view's own position with the same factor 1f. The
	/// visualization therefore has a setting for whichever one component the reward fills.
	/// </summary>
	private RewardCollectVisualizationSettings GetRewardCollectVisualizationSettings()
	{
		RewardComponentFxVisualizationSettings rewardComponentFxVisualizationSettings = new RewardComponentFxVisualizationSettings(base.transform.position, PlayerRewardComponent.Cash, 1f);
		RewardComponentFxVisualizationSettings rewardComponentFxVisualizationSettings2 = new RewardComponentFxVisualizationSettings(base.transform.position, PlayerRewardComponent.SkillPoints, 1f);
		RewardComponentFxVisualizationSettings rewardComponentFxVisualizationSettings3 = new RewardComponentFxVisualizationSettings(base.transform.position, PlayerRewardComponent.SoldierExperience, 1f);
		// The list order is skill points, cash, then soldier experience. It differs from the order
		// in which the settings are declared.
		List<RewardComponentFxVisualizationSettings> componentsVisualizationSettings = new List<RewardComponentFxVisualizationSettings>(3)
		{
			rewardComponentFxVisualizationSettings2,
			rewardComponentFxVisualizationSettings,
			rewardComponentFxVisualizationSettings3
		};
		return new RewardCollectVisualizationSettings(componentsVisualizationSettings);
	}

	private void UpdateColor()
	{
		PlayerResourceProduct playerResourceProduct = (PlayerResourceProduct)(object)Product;
		SetBackgroundColor(playerResourceProduct.Resource);
	}

	/// <summary>
	/// Hero points are brown and soldier XP is pink. Hard currency and any other resource fall
	/// through to blue.
	/// </summary>
	private void SetBackgroundColor(ResourceType resource)
	{
		switch (resource)
		{
		case ResourceType.BattleHeroPoints:
			ShopProductView.SetWidgetsColor(productBackground, Constants.Colors.PRODUCT_BROWN);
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
