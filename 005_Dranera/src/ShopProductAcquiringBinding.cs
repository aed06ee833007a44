/*
 * Runs one acquire of a shop product behind the progress HUD and calls the given action once if it
 * succeeds. Execute attaches handlers, shows the HUD and starts the acquire. Either result hides
 * the HUD and detaches its own handler.
 */
using System;

public class ShopProductAcquiringBinding
{
    private readonly IShopProductAcquiring shopProduct;
    /// <summary>
    /// This is cleared after success or failure, so the action runs at most once even if Execute is
    /// called again.
    /// </summary>
    private Action onProductAcquired;

    public ShopProductAcquiringBinding(IShopProductAcquiring shopProduct, Action onProductAcquired)
    {
        this.shopProduct = shopProduct;
        this.onProductAcquired = onProductAcquired;
    }

    public void Execute()
    {
        // Handlers are attached and the HUD is shown before Acquire so a result raised
        // synchronously inside Acquire is still caught and hides the HUD.
        shopProduct.AcquireSucceeded += ShopProduct_AcquireSucceeded;
        shopProduct.AcquireFailed += ShopProduct_AcquireFailed;
        PersistentGenericSingleton<ProgressHUD>.Instance.Show();

        shopProduct.Acquire();
    }

    private void ShopProduct_AcquireSucceeded(IShopProductAcquiring shopProduct)
    {
        PersistentGenericSingleton<ProgressHUD>.Instance.Hide();

        shopProduct.AcquireSucceeded -= ShopProduct_AcquireSucceeded;

        if (onProductAcquired != null)
        {
            onProductAcquired();
            onProductAcquired = null;
        }
    }

    private void ShopProduct_AcquireFailed(IShopProductAcquiring shopProduct)
    {
        PersistentGenericSingleton<ProgressHUD>.Instance.Hide();

        shopProduct.AcquireFailed -= ShopProduct_AcquireFailed;

        // Dropping the action on failure means a later success through this binding won't run it.
        onProductAcquired = null;
    }
}
