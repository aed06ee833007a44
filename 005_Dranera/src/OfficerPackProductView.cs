/*
 * Shows an officer pack in the shop and carries a purchase through to a reward animation.
 * Initialize fills the description and picture from the product. A purchase attempt subscribes to
 * the product's AcquireSucceeded event and then calls Acquire. On success the view blocks shop
 * input and plays the chest collect effect from its own position; when that effect completes, it
 * passes ChestQuality.OfficerPack to the handler supplied through SetupHandler. Both
 * SetupCollectFXSystem and SetupHandler must have been called before a purchase succeeds, because
 * the success path uses both fields without checking them.
 */
using System;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Logic;
using UnityEngine;

public class OfficerPackProductView : InAppPurchaseProductView, IChestFXCollectable, IChestAcquireSucceededHandler
{
	[Tooltip("Reference to the sprite, showing specific picture for the product.")]
	[SerializeField]
	private UITexture productPicture;

	[Tooltip("Label, showing the information about what the player get buying this item.")]
	[SerializeField]
	private UILabel descriptionLabel;

	[Tooltip("Button which shows info about the starter pack.")]
	[SerializeField]
	private UIEventButton infoButton;

	private ShopChestCollectFXSystem collectFXSystem;

	private Action<ChestQuality> acquireSucceededHandler;

	private void Awake()
	{
		infoButton.Click += InfoButton_Click;
	}

	public override void Initialize(ShopProduct product)
	{
		base.Initialize(product);
		OfficerPackProduct officerPackProduct = (OfficerPackProduct)(object)product;
		descriptionLabel.text = product.ProductDescription;
		ShopProductView.SetPictureForSprite(productPicture, officerPackProduct.PictureName, true);
	}

	/// <summary>
	/// A positive result places this view after the other in an ascending sort. It ties with
	/// another officer pack, sorts after starter, Austria supply and Xmas pack views, and sorts
	/// before every other view.
	/// </summary>
	public override int CompareTo(ShopProductView other)
	{
		if (other is OfficerPackProductView)
		{
			return 0;
		}
		if (other is StarterPackProductView)
		{
			return 1;
		}
		if (other is AustriaSupplyPackProductView)
		{
			return 1;
		}
		if (other is XmasPackProductView)
		{
			return 1;
		}
		return -1;
	}

	public override bool CanShow(Type productType)
	{
		return productType == typeof(OfficerPackProduct);
	}

	public override void EnableInfoButton()
	{
		infoButton.gameObject.SetActive(value: true);
	}

	public override void DisableInfoButton()
	{
		infoButton.gameObject.SetActive(value: false);
	}

	public void SetupCollectFXSystem(ShopChestCollectFXSystem collectFXSystem)
	{
		this.collectFXSystem = collectFXSystem;
	}

	public void SetupHandler(Action<ChestQuality> handler)
	{
		acquireSucceededHandler = handler;
	}

	/// <summary>
	/// The subscription is made before Acquire, so a success raised from inside Acquire still
	/// reaches this view.
	/// </summary>
	protected override void OnAcquiringAvailable()
	{
		((IShopProductAcquiring)Product).AcquireSucceeded += StarterPackView_AcquireSucceeded;
		Acquire();
	}

	protected override void OnAcquiringUnavailable()
	{
		// For an officer pack this path raises InvalidOperationException instead of showing a
		// dialog.
		throw new InvalidOperationException();
	}

	private void StarterPackView_AcquireSucceeded(IShopProductAcquiring obj)
	{
		((IShopProductAcquiring)(object)Product).AcquireSucceeded -= StarterPackView_AcquireSucceeded;
		PopupManager.ShopBlockUI(blocked: true);
		// Removing the handler before adding it keeps this view at one Completed subscription,
		// even across repeated purchases.
		collectFXSystem.Completed -= CollectFXSystem_Completed;
		collectFXSystem.Completed += CollectFXSystem_Completed;
		collectFXSystem.PlayCollectFX(base.transform.position, 1, ((OfficerPackProduct)(object)Product).PictureName);
	}

	private void CollectFXSystem_Completed()
	{
		collectFXSystem.Completed -= CollectFXSystem_Completed;
		// If SetupHandler was never called, this delegate is null and the call throws.
		acquireSucceededHandler(ChestQuality.OfficerPack);
	}

	private void InfoButton_Click()
	{
		// The assembler is built on each click, so the popup uses the player's revenue multiplier
		// as it stands at that moment.
		OfficerPackProductInfoAssembler shopProductInfoAssembler = new OfficerPackProductInfoAssembler(new GameConfigProvider(), GameContext.Game.Player.RevenueMultiplier);
		ShopProductInfo productInfo = shopProductInfoAssembler.GetOfficerPackProductInfo((OfficerPackProduct)(object)Product);
		PopupManager.ShowProductInfo(productInfo);
	}
}
