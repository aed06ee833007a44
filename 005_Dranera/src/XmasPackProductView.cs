/*
 * Shows the Xmas pack in the shop and runs its purchase through a chest collect animation.
 * Initialize sets the description and picture. Starting a purchase subscribes to AcquireSucceeded
 * and calls Acquire. On success, shop input is blocked and the collect effect plays from this
 * view's position. When the effect completes, ChestQuality.XmasPack is passed to the handler
 * supplied via SetupHandler. Both the collect system and the handler must be set before a purchase
 * succeeds.
 */
using System;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Logic;
using UnityEngine;

public sealed class XmasPackProductView : InAppPurchaseProductView, IChestFXCollectable, IChestAcquireSucceededHandler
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
		XmasPackProduct xmasPackProduct = (XmasPackProduct)(object)product;
		descriptionLabel.text = product.ProductDescription;
		ShopProductView.SetPictureForSprite(productPicture, xmasPackProduct.PictureName, true);
	}

	/// <summary>
	/// Ties with another Xmas pack and sorts after starter pack views. Every other view, the
	/// officer pack included, sorts after it.
	/// </summary>
	public override int CompareTo(ShopProductView other)
	{
		if (other is XmasPackProductView)
		{
			return 0;
		}
		if (other is StarterPackProductView)
		{
			return 1;
		}
		return -1;
	}

	public override bool CanShow(Type productType)
	{
		return productType == typeof(XmasPackProduct);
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

	protected override void OnAcquiringAvailable()
	{
		((IShopProductAcquiring)Product).AcquireSucceeded += StarterPackView_AcquireSucceeded;
		Acquire();
	}

	protected override void OnAcquiringUnavailable()
	{
		// For an Xmas pack this path raises InvalidOperationException.
		throw new InvalidOperationException();
	}

	private void StarterPackView_AcquireSucceeded(IShopProductAcquiring obj)
	{
		((IShopProductAcquiring)(object)Product).AcquireSucceeded -= StarterPackView_AcquireSucceeded;
		PopupManager.ShopBlockUI(blocked: true);
		// Removing before adding leaves exactly one Completed subscription from this view.
		collectFXSystem.Completed -= CollectFXSystem_Completed;
		collectFXSystem.Completed += CollectFXSystem_Completed;
		collectFXSystem.PlayCollectFX(base.transform.position, 1, ((XmasPackProduct)(object)Product).PictureName);
	}

	private void CollectFXSystem_Completed()
	{
		collectFXSystem.Completed -= CollectFXSystem_Completed;
		// Throws when SetupHandler was never called, since the delegate is then null.
		acquireSucceededHandler(ChestQuality.XmasPack);
	}

	private void InfoButton_Click()
	{
		// The info is rebuilt per click using the player's current revenue multiplier.
		XmasPackProductInfoAssembler shopProductInfoAssembler = new XmasPackProductInfoAssembler(new GameConfigProvider(), GameContext.Game.Player.RevenueMultiplier);
		ShopProductInfo productInfo = shopProductInfoAssembler.GetXmasPackProductInfo((XmasPackProduct)(object)Product);
		PopupManager.ShowProductInfo(productInfo);
	}
}
