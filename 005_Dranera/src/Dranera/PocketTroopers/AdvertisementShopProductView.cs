using Dranera.Unity.Common.Core;

using UnityEngine;

namespace Dranera.PocketTroopers
{
    /// <summary>
    /// View, shows the <see cref="AdvertisementShopProduct"/> and can acquire the product.
    /// </summary>
    public sealed class AdvertisementShopProductView : ShopProductView
    {
        /// <summary>
        /// The reference to the sprite, showing specific picture for the product.
        /// </summary>
        [SerializeField]
        [Tooltip("Reference to the sprite, showing specific picture for the product.")]
        private UITexture productPicture;

        /// <summary>
        /// The label, showing the information about what the player get buying this item.
        /// </summary>
        [SerializeField]
        [Tooltip("Label, showing the information about what the player get buying this item.")]
        private UILabel descriptionLabel;
        
        private bool HasPurchaseBeenMade 
        { 
            get 
            {
                return GameContext.Game.Player.IAPCount > 0;
            }
        }

        /// <inheritdoc/>
        public override void Initialize(ShopProduct product)
        {
            base.Initialize(product);

            descriptionLabel.text = product.ProductDescription;

            ShopProductView.SetPictureForSprite(this.productPicture, "WatchAD");
        }

        /// <inheritdoc/>
        public override bool CanShow(System.Type productType)
        {
            return productType == typeof(AdvertisementShopProduct);
        }

        /// <summary>
        /// Ordering depends on whether the player has ever bought in-app. With no purchase, this
        /// view sorts before in-app products; after a purchase, it sorts after them. It always
        /// sorts after group join views and before resource packs.
        /// </summary>
        public override int CompareTo(ShopProductView other)
        {
            if (other is InAppShopProductView)
            {
                return HasPurchaseBeenMade ? 1 : -1;
            }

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
            Logger.LogWarning("Trying to execute OnAcquiringUnavailable method on Advertisement Shop Product that not makes sense.", LogTag.Ungrouped);
        }
    }
}
