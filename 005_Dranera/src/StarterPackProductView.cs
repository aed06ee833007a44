/*
 * Shows the starter pack in the shop and carries its purchase through to a chest collect
 * animation. Initialize fills the description and picture. A purchase attempt hooks
 * AcquireSucceeded and then calls Acquire. On success, the view blocks shop input and plays the
 * collect effect from its own position. Once the effect reports completion, it hands
 * ChestQuality.StarterPack to the handler given through SetupHandler. SetupCollectFXSystem and
 * SetupHandler must have been called before a purchase succeeds.
 */
using System;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Logic;
using UnityEngine;

public sealed class StarterPackProductView : InAppPurchaseProductView, IChestFXCollectable, IChestAcquireSucceededHandler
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
		StarterPackProduct starterPackProduct = (StarterPackProduct)(object)product;
		descriptionLabel.text = product.ProductDescription;
		ShopProductView.SetPictureForSprite(productPicture, starterPackProduct.PictureName, true);
	}

	/// <summary>
	/// Ties with another starter pack and sorts after Austria supply pack views. It sorts before
	/// every other view, which matches the +1 those pack views return against it.
	/// </summary>
	public override int CompareTo(ShopProductView other)
	{
		if (other is StarterPackProductView)
		{
			return 0;
		}
		if (other is AustriaSupplyPackProductView)
		{
			return 1;
		}
		return -1;
	}

	public override bool CanShow(Type productType)
	{
		return productType == typeof(StarterPackProduct);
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
		// For a starter pack this path raises InvalidOperationException instead of showing any
		// message.
		throw new InvalidOperationException();
	}

	private void StarterPackView_AcquireSucceeded(IShopProductAcquiring obj)
	{
		((IShopProductAcquiring)(object)Product).AcquireSucceeded -= StarterPackView_AcquireSucceeded;
		PopupManager.ShopBlockUI(blocked: true);
		// Removing before adding guarantees at most one Completed subscription from this view.
		collectFXSystem.Completed -= CollectFXSystem_Completed;
		collectFXSystem.Completed += CollectFXSystem_Completed;
		collectFXSystem.PlayCollectFX(base.transform.position, 1, ((StarterPackProduct)(object)Product).PictureName);
	}

	private void CollectFXSystem_Completed()
	{
		collectFXSystem.Completed -= CollectFXSystem_Completed;
		// A null handler, left when SetupHandler was not called, makes this call throw.
		acquireSucceededHandler(ChestQuality.StarterPack);
	}

	private void InfoButton_Click()
	{
		// A new assembler is made per click, so the current revenue multiplier is always used.
		StarterPackProductInfoAssembler shopProductInfoAssembler = new StarterPackProductInfoAssembler(new GameConfigProvider(), GameContext.Game.Player.RevenueMultiplier);
		ShopProductInfo productInfo = shopProductInfoAssembler.GetStarterPackProductInfo((StarterPackProduct)(object)Product);
		PopupManager.ShowProductInfo(productInfo);
	}
}
