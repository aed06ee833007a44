using System;
using UnityEngine;

/// <summary>
/// This class is used in shop to display info about in app purchase.
/// </summary>
public sealed class InAppProductView : ShopProductView
{
    /// <summary>
    /// Reference to the sprite, showing specific picture for the product.
    /// </summary>
    [Tooltip("Reference to the sprite, showing specific picture for the product.")]
    [SerializeField]
    private UITexture productPicture;

    /// <summary>
    /// Label, showing the information about what the player get buying this item.
    /// </summary>
    [Tooltip("Label, showing the information about what the player get buying this item.")]
    [SerializeField]
    private UILabel descriptionLabel;

    /// <summary>
    /// Reference to the product background sprite.
    /// </summary>
    [Tooltip("Reference to the product background sprite.")]
    [SerializeField]
    private GameObject productBackground;

    /// <summary>
    /// Color of the background of the view.
    /// </summary>
    [Tooltip("Color of the background of the view.")]
    [SerializeField]
    private Color goldBackgroundColor = Color.green;

    private bool HasPurchaseBeenMade
    {
        get { return GameContext.Game.Player.IAPCount > 0; }
    }

    /// <summary>
    /// The product must be an InAppPurchaseProduct; any other type makes this cast throw.
    /// </summary>
    public override void Initialize(ShopProduct product)
    {
        base.Initialize(product);

        var iapProduct = (InAppPurchaseProduct)product;

        this.descriptionLabel.text = product.Description;
        SetPictureForSprite(this.productPicture, iapProduct.PictureName);
    }

    /// <summary>
    /// Updates the view with all necessary components/information.
    /// </summary>
    public override void UpdateView()
    {
        base.UpdateView();
        this.UpdateColor();
    }

    /// <summary>
    /// Sort order: resource products first, then in-app products, with social group joins last. Ads
    /// come after in-app products until the first purchase and before them afterwards.
    /// </summary>
    public override int CompareTo(ShopProductView other)
    {
        if (other is InAppProductView)
        {
            // Before any purchase, the cheapest in-app products come first. After a purchase the
            // order flips, so the most expensive come first.
            int priceMultiplier = HasPurchaseBeenMade ? -1 : 1;
            return priceMultiplier * this.Product.Price.CompareTo(other.Product.Price);
        }

        if (other is AdvertisementProductView)
        {
            return HasPurchaseBeenMade ? -1 : 1;
        }

        if (other is SocialNetworkGroupJoinProductView)
        {
            return 1;
        }

        if (other is PlayerResourceProductView)
        {
            return -1;
        }

        return base.CompareTo(other);
    }

    public override bool CanShow(Type productType)
    {
        return productType == typeof(InAppPurchaseProduct);
    }
    protected override void OnAcquiringAvailable()
    {
        Acquire();
    }

    /// <summary>
    /// In-app products are always expected to be purchasable, so reaching this path throws.
    /// </summary>
    protected override void OnAcquiringUnavailable()
    {
        throw new InvalidOperationException();
    }

    /// <summary>
    /// Updates the color of the background
    /// </summary>
    private void UpdateColor()
    {
        SetWidgetsColor(this.productBackground, this.goldBackgroundColor);
    }
}
