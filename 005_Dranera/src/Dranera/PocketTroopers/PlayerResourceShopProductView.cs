/*
 * Displays a shop product that sells cash or skill points. The view shows the product's
 * description and picture, and tints the background by resource type, with the same deferred
 * reapplication in OnEnable as the in-app view. When acquisition is available, it opens a
 * confirmation popup whose title and icon match the resource. When it is not, it opens a popup
 * that points to the shop for Gold. In sorting, these views come after every other view type;
 * among themselves, cash products come before others, then ascending price.
 */
using System;

using UnityEngine;

namespace Dranera.PocketTroopers
{
    /// <summary>
    /// Represents the view, encapsulating acquiring of <see cref="PlayerResourceShopProduct"/> for player.
    /// </summary>
    public sealed class PlayerResourceShopProductView : ShopProductView
    {
        /// <summary>
        /// The reference to the sprite, showing specific picture for the product.
        /// </summary>
        [Tooltip("Reference to the sprite, showing specific picture for the product.")]
        [SerializeField]
        private UITexture productPicture;

        /// <summary>
        /// The label, showing the information about what the player get buying this item.
        /// </summary>
        [SerializeField]
        [Tooltip("Label, showing the information about what the player get buying this item.")]
        private UILabel descriptionLabel;

        /// <summary>
        /// Reference to the product background sprite.
        /// </summary>
        [SerializeField]
        [Tooltip("Reference to the product background sprite.")]
        private GameObject productBackground;

        /// <summary>
        /// Color of the background if the view shows shop product, encapsulating cash acquiring.
        /// </summary>
        [SerializeField]
        [Tooltip("Color of the background if the view shows shop product, encapsulating cash acquiring.")]
        private Color cashBackgroundColor = Color.blue;

        /// <summary>
        /// Color of the background if the view shows shop product, encapsulating stars acquiring.
        /// </summary>
        [SerializeField]
        [Tooltip("Color of the background if the view shows shop product, encapsulating stars acquiring.")]
        private Color starsBackgroundColor = Color.yellow;

        /// <summary>
        /// Starts true so OnEnable does nothing before Initialize. Initialize clears it when the
        /// view was inactive, so the tint is applied again on enable.
        /// </summary>
        private bool isColorUpdated = true;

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

            // Throws InvalidCastException for any other product type. CanShow admits only
            // PlayerResourceShopProduct.
            var productResource = (PlayerResourceShopProduct)product;

            this.descriptionLabel.text = product.ProductDescription;
            ShopProductView.SetPictureForSprite(this.productPicture, productResource.PictureName);

            // UpdateColor reads Product, so it must run after base.Initialize has stored the
            // product.
            this.UpdateColor();

            // If the view is not active in the hierarchy, the flag stays false and OnEnable
            // reapplies the tint.
            this.isColorUpdated = this.gameObject.activeSelf && this.gameObject.activeInHierarchy;
        }

        /// <inheritdoc/>
        public override bool CanShow(Type productType)
        {
            return productType == typeof(PlayerResourceShopProduct);
        }

        public override int CompareTo(ShopProductView other)
        {
            if (other is PlayerResourceShopProductView)
            {
                PlayerResourceShopProduct resProduct = (PlayerResourceShopProduct)this.Product;
                PlayerResourceShopProduct otherResProduct = (PlayerResourceShopProduct)other.Product;
                // For the same resource, views sort by ascending price: 50 against 100 returns -1.
                // For different resources, the one selling Cash sorts first.
                if (resProduct.Resource == otherResProduct.Resource)
                {
                    return resProduct.Price.CompareTo(otherResProduct.Price);
                }
                else
                {
                    return resProduct.Resource == PlayerResourceType.Cash ? -1 : 1;
                }
            }

            // Every other view type sorts before this one. This agrees with the in-app and
            // advertisement views, which return -1 against this view.
            return 1;
        }

        /// <inheritdoc/>
        protected override void OnAcquiringAvailable()
        {
            // These defaults, an empty title and the Alert icon, remain for any resource other
            // than Cash or SkillPoints.
            string title = string.Empty;
            PopupIcon iconType = PopupIcon.Alert;
            var resProduct = (PlayerResourceShopProduct)this.Product;
            switch (resProduct.Resource)
            {
                case PlayerResourceType.Cash:
                    title = Loc.GetTranslation(LocalizationGroup.PopupConfirm, "BuyCashTitle");
                    iconType = PopupIcon.Cash;
                    break;
                case PlayerResourceType.SkillPoints:
                    title = Loc.GetTranslation(LocalizationGroup.PopupConfirm, "BuyStarsTitle");
                    iconType = PopupIcon.SkillPoints;
                    break;
            }

            // The message text is the same for every resource; only the title and icon vary.
            var message = Loc.GetTranslation(LocalizationGroup.PopupConfirm, "DefaultBuyMessage");

            this.ShowAcquireConfirmationPopup(title, iconType, message);
        }

        /// <inheritdoc/>
        protected override void OnAcquiringUnavailable()
        {
            // The fallback popup always names Gold, whatever resource the product sells.
            this.ShowGoToShopPopup(PlayerResourceType.Gold);
        }

        private void UpdateColor()
        {
            // Product is set by base.Initialize, so this method depends on Initialize having run.
            var resProduct = (PlayerResourceShopProduct)this.Product;
            this.SetBackgroundColor(resProduct.Resource);

            this.isColorUpdated = true;
        }

        /// <summary>
        /// SkillPoints gets the stars color; every other resource, Cash included, gets the cash
        /// color.
        /// </summary>
        private void SetBackgroundColor(PlayerResourceType resource)
        {
            switch (resource)
            {
                case PlayerResourceType.SkillPoints:
                    ShopProductView.SetWidgetsColor(this.productBackground, this.starsBackgroundColor);
                    break;
                default:
                    ShopProductView.SetWidgetsColor(this.productBackground, this.cashBackgroundColor);
                    break;
            }
        }
    }
}
