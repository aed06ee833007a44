using System;
using System.Collections.ObjectModel;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;
using UnityEngine;

/// <summary>
/// View, representing improvement product, which can be acquired from the room.
/// </summary>
public sealed class RoomImprovementShopProductView : ShopProductView
{
	private const string VirtualMoneyIcon = "IconVirtualMoney";

	private const string ImprovementFullyUpgradedIcon = "ShopItemFullyUpgraded";

	/// <summary>
	/// Game object, responsible for animation of the view sides' flipping.
	/// </summary>
	[SerializeField]
	[Tooltip("Game object, responsible for animation of the view sides' flipping.")]
	private ShopProductViewSideFlipping viewFlipping;

	/// <summary>
	/// Sprite, representing the type of the in-game money this product cost.
	/// </summary>
	[SerializeField]
	[Tooltip("Sprite, representing the type of the in-game money this product cost.")]
	private UISprite priceSprite;

	/// <summary>
	/// Button, which triggers flipping of the view sides.
	/// </summary>
	[SerializeField]
	[Tooltip("Button, which triggers flipping of the view sides.")]
	private UIEventButton showInfoButton;

	/// <summary>
	/// The label showing the caption shop's item at the back side of the view.
	/// </summary>
	[SerializeField]
	[Tooltip("The label showing the caption shop's item at the back side of the view.")]
    private UILabel backSideNameLabel;

	/// <summary>
	/// Label, showing description of the encapsulated shop room improvement.
	/// </summary>
	[SerializeField]
	[Tooltip("Label, showing description of the encapsulated shop room improvement.")]
	private UILabel descriptionLabel;

	/// <summary>
	/// Label, showing next available level of the encapsulated room improvement.
	/// </summary>
	[SerializeField]
	[Tooltip("Label, showing next available level of the encapsulated room improvement.")]
	private UILabel levelLabel;

	/// <summary>
	/// Array of views, representing concrete improvements' parameters.
	/// </summary>
	[SerializeField]
	[Tooltip("Array of views, representing concrete improvements' parameters.")]
	private RoomImprovementParameterView[] improvementParameters;

	/// <summary>
	/// Game object, representing the lock, which makes the view unavailable for selecting for acquiring.
	/// </summary>
	[SerializeField]
	[Tooltip("Game object, representing the lock, which makes the view unavailable for selecting for acquiring.")]
	private GameObject lockObject;

	/// <summary>
	/// Background sprite of the front side of the view.
	/// </summary>
	[SerializeField]
	[Tooltip("Background sprite of the front side of the view.")]
	private GameObject frontSideBackground;

	/// <summary>
	/// Sprite, representing the encapsulated improvement's upgrade.
	/// </summary>
	[SerializeField]
	[Tooltip("Sprite, representing the encapsulated improvement's upgrade.")]
    private UITexture improvementPicture;

	private IHasResources resources;

	/// <summary>
	/// Factor of the size of the sprite, representing the in-game currency price of the encapsulated upgrade.
	/// </summary>
	[SerializeField]
	[Tooltip("Factor of the size of the sprite, representing the in-game currency price of the encapsulated upgrade.")]
	private float priceSpriteSizeFactor = 0.926f;

	/// <summary>
	/// Background's color of the front side of the view for the improvement of the HQ.
	/// </summary>
	[SerializeField]
	[Tooltip("Background's color of the front side of the view for the improvement of the HQ.")]
	private Color hqColor = new Color(0.33333334f, 0.54901963f, 0.13333334f, 1f);

	/// <summary>
	/// Background's color of the front side of the view for the improvement of the gym.
	/// </summary>
	[SerializeField]
	[Tooltip("Background's color of the front side of the view for the improvement of the gym.")]
	private Color gymColor = new Color(1f, 0.6431373f, 0.18039216f, 1f);

	/// <summary>
	/// Background's color of the front side of the view for the improvement of the hospital.
	/// </summary>
	[SerializeField]
	[Tooltip("Background's color of the front side of the view for the improvement of the hospital.")]
	private Color hospitalColor = new Color(0.16470589f, 0.5529412f, 0.81960785f, 1f);

	/// <summary>
	/// Background's color of the front side of the view for the improvement of the warehouse.
	/// </summary>
	[SerializeField]
	[Tooltip("Background's color of the front side of the view for the improvement of the warehouse.")]
	private Color warehouseColor = new Color(1f, 0.43137255f, 0.31764707f, 1f);

	private bool isColorUpdated = true;

	/// <summary>
	/// Event, raised when the info button is clicked.
	/// </summary>
	public event Action<RoomImprovementShopProductView> InfoButtonClick;

	/// <summary>
	/// Event, raised when the product view is selected.
	/// </summary>
	public event Action Selected;

	/// <summary>
	/// Color is applied only while the object is active; if Initialize ran while hidden, the flag
	/// stays false and the color is reapplied here on the next enable.
	/// </summary>
	private void OnEnable()
	{
		if (!isColorUpdated)
		{
			UpdateColor();
		}

		// Every time the card becomes visible it starts on its front side, so a card left flipped
		// to its info side is reset.
		viewFlipping.SetSide(true);
	}

	/// <summary>
	/// Initializes UI elements and binds event handlers.
	/// </summary>
	private void Start()
	{
		showInfoButton.Click += ShowInfoButton_Click;
		// Resources are read from the current player when HandleNotEnoughMoney runs, so that must
		// not happen before Start has assigned this field.
		resources = GameContext.Game.Player;
	}

	/// <summary>
	/// Occurs when the view is initialized with with the specified product.
	/// </summary>
	/// <param name="product">Product to initialize view with.</param>
	public override void Initialize(ShopProduct product)
	{
		base.Initialize(product);

		// The cast throws for any other product type; CanShow admits only
		// RoomImprovementShopProduct, so views are expected to receive only that type.
		var improvementShopProduct = (RoomImprovementShopProduct)product;

		FillUpgradeParameters(improvementShopProduct);

		UpdatePriceInfo(improvementShopProduct);

		SetImprovementPicture(improvementShopProduct.PictureName);

        backSideNameLabel.text = product.Name;
		descriptionLabel.text = improvementShopProduct.ProductDescription;

		bool isImprovementFullyUpgraded = improvementShopProduct.IsImprovementFullyUpgraded;

		// When the improvement is fully upgraded the level label is hidden, but its text is still
		// set.
		levelLabel.gameObject.SetActive(!isImprovementFullyUpgraded);
		levelLabel.text = GetLevelLabel(improvementShopProduct);

		// This must run after base.Initialize, because UpdateColor reads Product to pick the room
		// color.
		UpdateColor();
	}

	/// <summary>
	/// Defines whether the view can display the specified product type.
	/// </summary>
	/// <param name="productType">Product type to test.</param>
	/// <returns>True if the view can display the product; false - otherwise.</returns>
	public override bool CanShow(Type productType)
	{
		return productType == typeof(RoomImprovementShopProduct);
	}

	/// <summary>
	/// Updates the price label, basing on the encapsulated product.
	/// </summary>
	public override void UpdatePriceLabel()
	{
		var improvementShopProduct = (RoomImprovementShopProduct)Product;

		// A fully upgraded card counts as available only for the price color, so "MaxLevel" is not
		// shown in the unavailable color.
		bool acquiringAvailable = improvementShopProduct.IsImprovementFullyUpgraded || Product.CanAcquire();

		SetPriceColor(acquiringAvailable);
	}

	/// <summary>
	/// Hides the shop view info, if it is shown.
	/// </summary>
	public void HideInfo()
	{
		if (!viewFlipping.IsFrontSide)
		{
			viewFlipping.FlipToSide(true);
		}
	}

	/// <summary>
	/// Compares this instance against the other instance.
	/// </summary>
	/// <param name="other">Other instance to compare this instance with.</param>
	/// <returns>Integer, indicating the comparison result.</returns>
	public override int CompareTo(ShopProductView other)
	{
		// Cards are ordered by required level, then price, then room, then current level, then max
		// level; other view types defer to the base comparison.
		if (other is RoomImprovementShopProductView)
		{
			var thisImprovementShopProduct = (RoomImprovementShopProduct)Product;
			var otherImprovementShopProduct = (RoomImprovementShopProduct)other.Product;

			int thenRequiredImprovementLevel = thisImprovementShopProduct.RequiredImprovementLevel;
			int otherRequiredImprovementLevel = otherImprovementShopProduct.RequiredImprovementLevel;

			if (thenRequiredImprovementLevel != otherRequiredImprovementLevel)
			{
				return thenRequiredImprovementLevel.CompareTo(otherRequiredImprovementLevel);
			}

			int priceComparisonResult = thisImprovementShopProduct.Price.CompareTo(otherImprovementShopProduct.Price);

			if (priceComparisonResult != 0)
			{
				return priceComparisonResult;
			}

			RoomName thisRoomName = thisImprovementShopProduct.ImprovementName.GetContainingRoom();
			RoomName otherRoomName = otherImprovementShopProduct.ImprovementName.GetContainingRoom();
			int roomComparisonResult = thisRoomName.CompareTo(otherRoomName);

			if (roomComparisonResult != 0)
			{
				return roomComparisonResult;
			}

			int levelComparisonResult = thisImprovementShopProduct.ImprovementLevel.CompareTo(otherImprovementShopProduct.ImprovementLevel);

			if (levelComparisonResult != 0)
			{
				return levelComparisonResult;
			}

			return thisImprovementShopProduct.ImprovementMaxLevel.CompareTo(otherImprovementShopProduct.ImprovementMaxLevel);
		}

		return base.CompareTo(other);
	}

	/// <summary>
	/// Handles the case, when acquiring of the encapsulated shop product is available.
	/// </summary>
	protected override void OnAcquiringAvailable()
	{
		// On the back side a tap only flips the card back to the front; the confirmation popup
		// appears only from the front side.
		if (viewFlipping.IsFrontSide)
		{
			string title = Loc.GetTranslation("PopupConfirm", "DissmisTitle");
			string messageToDisplay = Loc.GetTranslation("PopupConfirm", "DefaultBuyMessageCash");
			ShowAcquireConfirmationPopup(title, PopupIcon.Alert, messageToDisplay);
			OnSelected();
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
		if (viewFlipping.IsFrontSide)
		{
			var improvementShopProduct = (RoomImprovementShopProduct)Product;
			HandleAquireUnavailable(improvementShopProduct);
		}
		else
		{
			HideInfo();
		}
	}

	/// <summary>
	/// Checks run in a fixed order: fully upgraded, then unmet requirement, then money, so only the
	/// first failing reason gets a hint. If none of these apply, nothing is shown.
	/// </summary>
	private void HandleAquireUnavailable(RoomImprovementShopProduct improvementShopProduct)
	{
		if (improvementShopProduct.IsImprovementFullyUpgraded)
		{
			Singleton<UIHintController>.Instance.ShowHint(Loc.GetTranslation("Hints", "Hint10"), Color.white);
		}
		else if (!improvementShopProduct.IsUpgradeRequirementSatisfied)
		{
			string requiredImprovementName = improvementShopProduct.RequiredImprovement;
			int requiredLevel = improvementShopProduct.RequiredImprovementLevel;

			string hint = Loc.GetFormatedTranslation("Hints", "ImprovementRequiredHint", requiredImprovementName, requiredLevel);

			Singleton<UIHintController>.Instance.ShowHint(hint, Color.white);
		}
		else if (!improvementShopProduct.IsEnoughMoney)
		{
			HandleNotEnoughMoney();
		}
	}

	private void HandleNotEnoughMoney()
	{
		var playerMoney = resources.Money;
		// The virtual price minus the player's virtual money gives the shortfall, e.g. price 500
		// and money 320 gives 180 to offer for purchase. Zero or less means cash is not the
		// shortfall, so the gold shop is offered instead.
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

	private void ShowInfoButton_Click()
	{
		// The card flips to whichever side is not showing now, and listeners are told after the
		// flip has started.
		viewFlipping.FlipToSide(!viewFlipping.IsFrontSide);

		OnInfoButtonClick(this);
	}

	private void ResourceBuyAcceptedHandler(BuyResourceAcceptedEventArgs e)
	{
		var shop = GameContext.Game.Shop;

		// Once the missing resource has been bought, the original product is acquired through the
		// binding.
		ShopProduct product = shop.GetResourceAqcuiringProduct(e.Resource, e.Amount);

		var acquiringBinding = new ShopProductAcquiringBinding(product, Acquire);
		acquiringBinding.Execute();
	}

	private void OnInfoButtonClick(RoomImprovementShopProductView view)
	{
		var handler = InfoButtonClick;
		if (handler != null)
		{
			handler(view);
		}
	}

	private void OnSelected()
	{
		var handler = Selected;
		if (handler != null)
		{
			handler();
		}
	}

	private void SetImprovementPicture(string pictureName)
	{
		SetPictureForSprite(improvementPicture, pictureName);
	}

	private string GetLevelLabel(RoomImprovementShopProduct product)
	{
		// This shows the next level, capped at the maximum, e.g. level 2 of max 5 reads "3/5" and
		// level 5 of max 5 reads "5/5".
		int currentLevel = Mathf.Clamp(product.ImprovementLevel + 1, 0, product.ImprovementMaxLevel);
		int maxLevel = product.ImprovementMaxLevel;

		string levelLabel = Loc.GetFormatedTranslation("PopupShop", "UpgradeLevel", currentLevel, maxLevel);

		return levelLabel;
	}

	private void UpdateColor()
	{
		var roomImprovementProduct = (RoomImprovementShopProduct)Product;

		SetBackgroundColor(roomImprovementProduct.ImprovementName);

		// The flag is true only when the object is active both locally and in the hierarchy, which
		// is the check OnEnable relies on to retry the color.
		isColorUpdated = gameObject.activeSelf && gameObject.activeInHierarchy;
	}

	private void UpdatePriceInfo(RoomImprovementShopProduct improvementShopProduct)
	{
		bool improvementFullyUpgraded = improvementShopProduct.IsImprovementFullyUpgraded;

		string formattedPrice = improvementShopProduct.FormatedPrice;

		bool upgradeRequirementSatisfied = improvementShopProduct.IsUpgradeRequirementSatisfied;

		// There are three states: a price with the money icon, a max-level text with its icon, or
		// a lock with the requirement text and no icon.
		if (!improvementFullyUpgraded && upgradeRequirementSatisfied)
		{
			lockObject.SetActive(false);

			priceSprite.gameObject.SetActive(true);
			priceSprite.spriteName = VirtualMoneyIcon;
		}
		else if (improvementFullyUpgraded)
		{
			lockObject.SetActive(false);

			priceSprite.gameObject.SetActive(true);
			priceSprite.spriteName = ImprovementFullyUpgradedIcon;

			formattedPrice = Loc.GetTranslation("PopupShop", "MaxLevel");
		}
		else
		{
			lockObject.SetActive(true);

			priceSprite.gameObject.SetActive(false);

			formattedPrice = Loc.GetFormatedTranslation("PopupShop", "ImprovementRequired", improvementShopProduct.RequiredImprovement, improvementShopProduct.RequiredImprovementLevel);
		}

		SetPriceText(formattedPrice);

		// MakePixelPerfect resets the sprite to native size, so the scale factor must be applied
		// after it, e.g. 0.926 of native.
		priceSprite.MakePixelPerfect();
		priceSprite.cachedTransform.localScale = Vector3.one * priceSpriteSizeFactor;
	}

	private void SetBackgroundColor(RoomImprovementName improvementName)
	{
		// Rooms not listed in this switch keep whatever background color the widget already has.
		switch (improvementName.GetContainingRoom())
		{
		case RoomName.Gym:
			SetWidgetsColor(frontSideBackground, gymColor);
			break;
		case RoomName.Headquarters:
			SetWidgetsColor(frontSideBackground, hqColor);
			break;
		case RoomName.Hospital:
			SetWidgetsColor(frontSideBackground, hospitalColor);
			break;
		case RoomName.Warehouse:
			SetWidgetsColor(frontSideBackground, warehouseColor);
			break;
		}
	}

	private void FillUpgradeParameters(RoomImprovementShopProduct product)
	{
		Collection<RoomImprovementParameter> upgradeParameters = product.GetImprovementParameters();

		// Views beyond the number of parameters are hidden. If there are more parameters than
		// views, the extra parameters are not shown.
		for (int index = 0; index < improvementParameters.Length; index++)
		{
			bool hideViewAtIndex = index >= upgradeParameters.Count;

			RoomImprovementParameterView parameterView = improvementParameters[index];
			parameterView.gameObject.SetActive(!hideViewAtIndex);

			if (!hideViewAtIndex)
			{
				RoomImprovementParameter upgradeParameter = upgradeParameters[index];
				FillUpgradeParameter(parameterView, product, upgradeParameter);
			}
		}
	}

	private void FillUpgradeParameter(RoomImprovementParameterView improvementParameterView, RoomImprovementShopProduct product, RoomImprovementParameter parameter)
	{
		string hqParameterName = Loc.Room.GetImprovementParameterName(product.ImprovementName, parameter.Name);
		string hqParameterValue = product.GetParameterValue(parameter);

		bool improvementFullyUpgraded = product.IsImprovementFullyUpgraded;

		if (!improvementFullyUpgraded)
		{
			string increaseValue = string.Format("+{0}", product.GetParameterIncreaseValue(parameter));

			// At level 0 the HQ connectivity range shows only the increase, without a current
			// value.
			bool hqConnectivityRangeParameter = product.ImprovementName == RoomImprovementName.HQCageConnectivityRange && product.ImprovementLevel == 0;

			if (hqConnectivityRangeParameter)
			{
				improvementParameterView.Initialize(hqParameterName, increaseValue);
			}
			else
			{
				improvementParameterView.Initialize(hqParameterName, hqParameterValue, increaseValue);
			}
		}
		else
		{
			improvementParameterView.Initialize(hqParameterName, hqParameterValue);
		}
	}
}
