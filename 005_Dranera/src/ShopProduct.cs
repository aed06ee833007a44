using System;

/// <summary>
/// A product of the shop. Acquire raises AcquiringStarted; each kind of product then reports the
/// outcome through OnAcquireSucceeded or OnAcquireFailed. The new arrival marker has already been
/// applied by the manager that builds the product.
/// </summary>
public abstract class ShopProduct : IShopProductAcquiring
{
    protected ShopProduct(ShopProductType productType, ShopProductNewArrivalMarker newArrivalMarker)
    {
        ShopProductType = productType;
    }

    public event Action<IShopProductAcquiring> AcquiringStarted;

    public event Action<IShopProductAcquiring> AcquireSucceeded;

    public event Action<IShopProductAcquiring> AcquireFailed;

    /// <summary>
    /// The shop section the product is shown in.
    /// </summary>
    public ShopProductType ShopProductType { get; private set; }

    public abstract Price Price { get; }

    public abstract bool IsEnoughMoney { get; }

    public abstract string Name { get; }

    public abstract string ProductDescription { get; }

    public abstract string FormatedPrice { get; }

    public abstract bool CanAcquire();

    public virtual void Acquire()
    {
        var handler = AcquiringStarted;
        if (handler != null)
        {
            handler(this);
        }
    }

    protected void OnAcquireSucceeded()
    {
        var handler = AcquireSucceeded;
        if (handler != null)
        {
            handler(this);
        }
    }

    protected void OnAcquireFailed()
    {
        var handler = AcquireFailed;
        if (handler != null)
        {
            handler(this);
        }
    }
}
