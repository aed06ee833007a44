using System;
using System.Collections.Generic;

/// <summary>
/// Builds the products of one part of the shop and tells listeners when the list changes and
/// while one of its products is being acquired.
/// </summary>
public abstract class ShopProductsManager
{
    public event Action ProductsUpdated;

    public event Action ProductAcquiringStarted;

    public event Action ProductAcquiringFinished;

    /// <summary>
    /// Rebuilds or refreshes the products; ProductsUpdated is raised when they are ready.
    /// </summary>
    public abstract void Update();

    public abstract IList<ShopProduct> GetProducts();

    protected void OnProductsUpdated()
    {
        Raise(ProductsUpdated);
    }

    protected void OnProductAcquiringStarted()
    {
        Raise(ProductAcquiringStarted);
    }

    protected void OnProductAcquiringFinished()
    {
        Raise(ProductAcquiringFinished);
    }

    private static void Raise(Action handler)
    {
        if (handler != null)
        {
            handler();
        }
    }
}
