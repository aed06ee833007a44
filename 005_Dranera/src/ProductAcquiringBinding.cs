using System;

/// <summary>
/// The name the popups and presenters use for ShopProductAcquiringBinding: one acquire of a
/// product with the progress HUD shown until its outcome.
/// </summary>
public sealed class ProductAcquiringBinding : ShopProductAcquiringBinding
{
    public ProductAcquiringBinding(IShopProductAcquiring shopProduct, Action onProductAcquired)
        : base(shopProduct, onProductAcquired)
    {
    }
}
