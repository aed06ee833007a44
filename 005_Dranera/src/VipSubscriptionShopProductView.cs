using System;
using UnityEngine;

/// <summary>
/// View, representing the VIP subscription product.
/// </summary>
public class VipSubscriptionShopProductView : FlippingShopProductView
{
	/// <summary>
	/// Label, representing the duration of the subscription, which can be acquired by the encapsulated shop product.
	/// </summary>
	[SerializeField]
	[Tooltip("Label, representing the duration of the subscription, which can be acquired by the encapsulated shop product.")]
	private UILabel subscriptionDurationLabel;

	/// <summary>
	/// Game object, indicating if discount is available for the subscription.
	/// </summary>
	[SerializeField]
	[Tooltip("Game object, indicating if discount is available for the subscription.")]
	private GameObject discountAvailableIndicator;

	/// <summary>
	/// Label, indicating the value of discount if it is available.
	/// </summary>
	[SerializeField]
	[Tooltip("Label, indicating the value of discount if it is available.")]
	private UILabel discountValueLabel;

	/// <summary>
	/// Label, representing description of a product.
	/// </summary>
	[SerializeField]
	[Tooltip("Label, representing description of a product.")]
	private UILabel descriptionLabel;

	/// <summary>
	/// Sprite, showing the picture of the group to join.
	/// </summary>
	[SerializeField]
	[Tooltip("Sprite, showing the picture of the group to join.")]
	private UITexture productPicture;

	/// <summary>
	/// Defines whether the view can display the specified product type.
	/// </summary>
	/// <param name="productType">Product type to test.</param>
	/// <returns>True if the view can display the product; false - otherwise.</returns>
	public override bool CanShow(Type productType)
	{
		return productType == typeof(VipSubscriptionShopProduct);
	}

	/// <summary>
	/// Occurs when the view is initialized with with the specified product.
	/// </summary>
	/// <param name="product">Product to initialize view with.</param>
	public override void Initialize(ShopProduct product)
	{
		base.Initialize(product);

		var vipProductProduct = (VipSubscriptionShopProduct)product;

		descriptionLabel.text = product.ProductDescription;

		UpdateCustomContent(vipProductProduct);

		SetPictureForSprite(productPicture, "VIPBadge");
	}

	/// <summary>
	/// Compares this instance against the other instance.
	/// </summary>
	/// <param name="other">Other instance to compare this instance with.</param>
	/// <returns>Integer, indicating the comparison result.</returns>
	public override int CompareTo(ShopProductView other)
	{
		// VIP cards are ordered by price between themselves and always sort first against other
		// view types.
		if (other is VipSubscriptionShopProductView)
		{
			return Product.Price.CompareTo(other.Product.Price);
		}

		return -1;
	}

	/// <summary>
	/// Handles the case, when acquiring of the encapsulated shop product is available.
	/// </summary>
	protected override void OnAcquiringAvailable()
	{
		if (ViewFlipping.IsFrontSide)
		{
			// An active subscription switches the popup texts to the extend variants, not the buy
			// ones.
			bool isExtend = GameContext.Game.Player.VipSubscription.IsActive;
			string titleKey = isExtend ? "SubscriptionExtendTitle" : "SubscriptionBuyTitle";
			string textKey = isExtend ? "SubscriptionExtendText" : "SubscriptionBuyText";

			string title = Loc.GetTranslation("PopupConfirm", titleKey);
			string message = Loc.GetTranslation("PopupConfirm", textKey);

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

			// The shortfall is price minus virtual money, e.g. 1000 minus 400 gives 600 cash
			// offered; zero or less opens the gold shop.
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

	private void UpdateCustomContent(VipSubscriptionShopProduct vipSubscriptionProduct)
	{
		// When a discount is available, the duration gets a "+" prefix, e.g. "+7d". Without one,
		// the discount label keeps its previous text but its indicator is hidden.
		string discounttText = string.Empty;

		bool discountAvailable = vipSubscriptionProduct.IsDiscountAvailable;
		discountAvailableIndicator.SetActive(discountAvailable);

		if (discountAvailable)
		{
			discounttText = "+";
			discountValueLabel.text = vipSubscriptionProduct.DiscountValueText;
		}

		string productDurationtext = string.Format("{0}{1}", discounttText, DateTimeUtility.ToShortSingleString(vipSubscriptionProduct.Duration));
		subscriptionDurationLabel.text = productDurationtext;
	}

	/// <summary>
	/// After the missing resource has been bought, the subscription itself is acquired through the
	/// binding.
	/// </summary>
	private void ResourceBuyAcceptedHandler(BuyResourceAcceptedEventArgs e)
	{
		var shop = GameContext.Game.Shop;

		ShopProduct product = shop.GetResourceAqcuiringProduct(e.Resource, e.Amount);

		var acquiringBinding = new ShopProductAcquiringBinding(product, Acquire);
		acquiringBinding.Execute();
	}
}
