/*
 * Displays an in-app purchase product with its description, picture and a gold-tinted background.
 * The tint is applied when the view is initialized, and OnEnable applies it again if the object
 * was inactive at that moment. CompareTo places this view among the other shop views, and the
 * result depends on whether the player has made any in-app purchase yet. An available acquisition
 * calls Acquire directly, while the unavailable path throws.
 */
using Dranera.Unity.Common.Core;

using System;

using UnityEngine;

namespace Dranera.PocketTroopers
{
    /// <summary>
    ///     <para>View, shows the <see cref="InAppShopProduct"/> and can make an in-app purchase.</para>
    /// </summary>
    public sealed class InAppShopProductView : ShopProductView
    {
        /// <summary>
        /// The reference to the sprite, showing specific picture for the product.
        /// </summary>
        [SerializeField]
        [Tooltip("Reference to the sprite, showing specific picture for the product.")]
        private UITexture productPicture;

        /// <summary>
        ///     The label, showing the information about what the player get buying this item.
        /// </summary>
        [SerializeField]
        [Tooltip("Label, showing the information about what the player get buying this item.")]
        private UILabel descriptionLabel;

        /// <summary>
        ///     Reference to the product background sprite.
        /// </summary>
        [SerializeField]
        [Tooltip("Reference to the product background sprite.")]
        private GameObject productBackground;

        /// <summary>
        ///     Color of the background of the view.
        /// </summary>
        [SerializeField]
        [Tooltip("Color of the background of the view.")]
        private Color goldBackgroundColor = Color.green;

        /// <summary>
        /// Starts true so OnEnable does nothing before Initialize. Initialize clears it when the
        /// object is not active in the hierarchy, so the tint is reapplied once the view is
        /// enabled.
        /// </summary>
        private bool isColorUpdated = true;

        /// <summary>
        /// True once the player has made at least one in-app purchase. It reverses several
        /// orderings in CompareTo.
        /// </summary>
        private bool HasPurchaseBeenMade 
        { 
            get 
            {
                return GameContext.Game.Player.IAPCount > 0;
            }
        }

        private void OnEnable()
        {
            if (!this.isColorUpdated)
            {
                this.UpdateColor();
            }
        }

        /// <inheritdoc/>
        public override void Initialize(ShopProduct product)
        {
            base.Initialize(product);
            
            // Throws InvalidCastException for any other product type. CanShow limits this view to
            // InAppPurchaseShopProduct.
            var iapProduct = (InAppPurchaseShopProduct)product;
            this.descriptionLabel.text = product.ProductDescription;
            ShopProductView.SetPictureForSprite(this.productPicture, iapProduct.PictureName);

            this.UpdateColor();

            // If the view is inactive here, the flag stays false and the next OnEnable calls
            // UpdateColor again.
            this.isColorUpdated = this.gameObject.activeSelf && this.gameObject.activeInHierarchy;
        }

        /// <inheritdoc/>
        public override bool CanShow(Type productType)
        {
            return productType == typeof(InAppPurchaseShopProduct);
        }

        /// <inheritdoc/>
        public override int CompareTo(ShopProductView other)
        {
            if (other is InAppShopProductView)
            {
                // The sign flips the price order. Before any purchase, prices 5 and 10 give 1 * -1
                // = -1, so the cheaper view sorts first. After a purchase they give -1 * -1 = 1,
                // so the dearer view sorts first.
                int result = this.HasPurchaseBeenMade ? -1 : 1;
                return result * Product.Price.CompareTo(other.Product.Price);
            }

            if (other is AdvertisementShopProductView)
            {
                // This is the mirror of AdvertisementShopProductView.CompareTo, which returns the
                // opposite sign against this view. Before any purchase the ad view comes first;
                // after one, this view does.
                return this.HasPurchaseBeenMade ? -1 : 1;
            }

            // This view always comes after social group join views and before player resource
            // views.
            if (other is SocialNetworkGroupJoinShopProductView)
            {
                return 1;
            }

            if (other is PlayerResourceShopProductView)
            {
                return -1;
            }

            return base.CompareTo(other);
        }

        /// <inheritdoc/>
        protected override void OnAcquiringAvailable()
        {
            Acquire();
        }

        /// <inheritdoc/>
        protected override void OnAcquiringUnavailable()
        {
            // This product has no fallback when acquisition is unavailable, so reaching this path
            // throws.
            throw new InvalidOperationException();
        }

        private void UpdateColor()
        {
            ShopProductView.SetWidgetsColor(this.productBackground, this.goldBackgroundColor);

            this.isColorUpdated = true;
        }
    }
}
