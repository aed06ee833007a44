using System;
using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// View, representing the product to unlock one extra slot for storing items in the asernal room.
/// </summary>
public class UnlockArsenalExtraSlotsShopProductView : FlippingShopProductView
{
	[SerializeField]
	private UILabel parameterValueLabel;

	/// <summary>
	/// Reference to the sprite, showing specific picture for the product.
	/// </summary>
	[SerializeField]
	[Tooltip("Reference to the sprite, showing specific picture for the product.")]
	private UITexture productPicture;

	/// <summary>
	/// Occurs when the view is initialized with with the specified product.
	/// </summary>
	/// <param name="product">Product to initialize view with.</param>
	public override void Initialize(ShopProduct product)
	{
		base.Initialize(product);

		// The "as" cast means any other product type leaves the label unchanged, while the picture
		// is still set.
		var arsenalParameterProduct = product as UnlockArsenalExtraSlotsShopProduct;
		if (arsenalParameterProduct != null)
		{
			parameterValueLabel.text = string.Format("+{0}", arsenalParameterProduct.ParameterValue);
		}

		SetPictureForSprite(productPicture, "ArsenalExtraSlots");
	}

	/// <summary>
	/// Defines whether the view can display the specified product type.
	/// </summary>
	/// <param name="productType">Product type to test.</param>
	/// <returns>True if the view can display the product; false - otherwise.</returns>
	public override bool CanShow(Type productType)
	{
		return productType == typeof(UnlockArsenalExtraSlotsShopProduct);
	}

	/// <summary>
	/// Compares this instance against the other instance.
	/// </summary>
	/// <param name="other">Other instance to compare this instance with.</param>
	/// <returns>Integer, indicating the comparison result.</returns>
	public override int CompareTo(ShopProductView other)
	{
		// This card always reports itself as greater, even against a card of its own type.
		return 1;
	}

	/// <summary>
	/// Handles the case, when acquiring of the encapsulated shop product is available.
	/// </summary>
	protected override void OnAcquiringAvailable()
	{
		if (ViewFlipping.IsFrontSide)
		{
			string title = Loc.GetTranslation("PopupConfirm", "ArsenalExtraSlotsBuyTitle");
			string message = Loc.GetTranslation("PopupConfirm", "ArsenalExtraSlotsBuyText");

			ShowAcquireConfirmationPopup(title, PopupIcon.Alert, message);
		}
		else
		{
			HideInfo();
		}
	}

	/// <summary>
	/// Handles the case, when acquiring of the encapsulated shop product is unavailable.
	/// </summary>
	protected override void OnAcquiringUnavailable()
	{
		if (ViewFlipping.IsFrontSide)
		{
			var playerMoney = Resources.Money;

			// The shortfall is the virtual price minus the player's virtual money, e.g. 300 minus
			// 250 gives 50 cash to offer. A non-positive result sends the player to the gold shop.
			int notEnoughCashAmount = Product.Price.InGameCurrency.Virtual - playerMoney.Virtual;

			bool notEnoughCash = notEnoughCashAmount > 0;
			if (notEnoughCash)
			{
				ShowBuyResourcePopup(PlayerResourceType.Cash, notEnoughCashAmount, ResourceBuyAcceptedHandler);
			}
			else
			{
				ShowGoToShopPopup(PlayerResourceType.Gold);
			}
		}
		else
		{
			HideInfo();
		}
	}

	/// <summary>
	/// After the missing resource has been bought, this product is acquired through the binding.
	/// </summary>
	private void ResourceBuyAcceptedHandler(BuyResourceAcceptedEventArgs e)
	{
		var shop = GameContext.Game.Shop;

		ShopProduct product = shop.GetResourceAqcuiringProduct(e.Resource, e.Amount);

		var acquiringBinding = new ShopProductAcquiringBinding(product, Acquire);
		acquiringBinding.Execute();
	}
}
