namespace Dranera.PocketTroopers.Logic
{
    /// <summary>
    /// A pack sold in the store: the pack is bought through its in-app purchase product, which also
    /// gives its name, description and price; the pack adds its picture.
    /// </summary>
    public abstract class PackProduct : ShopProduct
    {
        private readonly InAppPurchaseShopProduct inAppPurchaseProduct;

        protected PackProduct(InAppPurchaseShopProduct inAppPurchaseProduct, string pictureName)
            : base(ShopProductType.Offer, new ShopProductAlwaysNotNewMarker())
        {
            this.inAppPurchaseProduct = inAppPurchaseProduct;
            PictureName = pictureName;
        }

        public string PictureName { get; private set; }

        /// <summary>
        /// The store's product id of the pack's in-app purchase.
        /// </summary>
        public string Id
        {
            get { return inAppPurchaseProduct.Id; }
        }

        public override Price Price
        {
            get { return inAppPurchaseProduct.Price; }
        }

        public override bool IsEnoughMoney
        {
            get { return inAppPurchaseProduct.IsEnoughMoney; }
        }

        public override string Name
        {
            get { return inAppPurchaseProduct.Name; }
        }

        public override string ProductDescription
        {
            get { return inAppPurchaseProduct.ProductDescription; }
        }

        public override string FormatedPrice
        {
            get { return inAppPurchaseProduct.FormatedPrice; }
        }

        public override bool CanAcquire()
        {
            return inAppPurchaseProduct.CanAcquire();
        }

        /// <summary>
        /// The purchase's outcome is reported as this pack's outcome.
        /// </summary>
        public override void Acquire()
        {
            base.Acquire();
            inAppPurchaseProduct.AcquireSucceeded += InAppPurchaseProduct_AcquireSucceeded;
            inAppPurchaseProduct.AcquireFailed += InAppPurchaseProduct_AcquireFailed;
            inAppPurchaseProduct.Acquire();
        }

        private void RemoveInAppPurchaseProductHandlers()
        {
            inAppPurchaseProduct.AcquireSucceeded -= InAppPurchaseProduct_AcquireSucceeded;
            inAppPurchaseProduct.AcquireFailed -= InAppPurchaseProduct_AcquireFailed;
        }

        private void InAppPurchaseProduct_AcquireSucceeded(IShopProductAcquiring product)
        {
            RemoveInAppPurchaseProductHandlers();
            OnAcquireSucceeded();
        }

        private void InAppPurchaseProduct_AcquireFailed(IShopProductAcquiring product)
        {
            RemoveInAppPurchaseProductHandlers();
            OnAcquireFailed();
        }
    }
}
