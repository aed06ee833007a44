/*
 * Shows a spring pack in the shop and drives its purchase through a chest collect animation.
 * Initialize sets the description and picture. A purchase attempt subscribes to AcquireSucceeded
 * before calling Acquire. On success, shop input is blocked and the collect effect plays from this
 * view. When the effect completes, ChestQuality.SpringPack goes to the handler supplied through
 * SetupHandler. The collect system and the handler must both be supplied before a purchase can
 * succeed.
 */
using System;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Logic;
using UnityEngine;

public sealed class SpringPackProductView : InAppPurchaseProductView, IChestFXCollectable, IChestAcquireSucceededHandler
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
		SpringPackProduct springPackProduct = (SpringPackProduct)(object)product;
		descriptionLabel.text = product.ProductDescription;
		ShopProductView.SetPictureForSprite(productPicture, springPackProduct.PictureName, true);
	}

	/// <summary>
	/// Ties with another spring pack and sorts after starter pack views. Every other view sorts
	/// after it.
	/// </summary>
	public override int CompareTo(ShopProductView other)
	{
		if (other is SpringPackProductView)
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
		return productType == typeof(SpringPackProduct);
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
		// For a spring pack this path raises InvalidOperationException.
		throw new InvalidOperationException();
	}

	private void StarterPackView_AcquireSucceeded(IShopProductAcquiring obj)
	{
		((IShopProductAcquiring)(object)Product).AcquireSucceeded -= StarterPackView_AcquireSucceeded;
		PopupManager.ShopBlockUI(blocked: true);
		// Removing before adding keeps a single Completed subscription, even if a second purchase
		// succeeds.
		collectFXSystem.Completed -= CollectFXSystem_Completed;
		collectFXSystem.Completed += CollectFXSystem_Completed;
		collectFXSystem.PlayCollectFX(base.transform.position, 1, ((SpringPackProduct)(object)Product).PictureName);
	}

	private void CollectFXSystem_Completed()
	{
		collectFXSystem.Completed -= CollectFXSystem_Completed;
		// Throws if SetupHandler was never called, because the delegate is then null.
		acquireSucceededHandler(ChestQuality.SpringPack);
	}

	private void InfoButton_Click()
	{
		// The info is assembled on each click with the player's revenue multiplier at that moment.
		SpringPackProductInfoAssembler shopProductInfoAssembler = new SpringPackProductInfoAssembler(new GameConfigProvider(), GameContext.Game.Player.RevenueMultiplier);
		ShopProductInfo productInfo = shopProductInfoAssembler.GetSpringPackProductInfo((SpringPackProduct)(object)Product);
		PopupManager.ShowProductInfo(productInfo);
	}
}
