/// <summary>
/// View of a product bought with real money in the store. Views of products with an info popup
/// show their info button.
/// </summary>
public abstract class InAppPurchaseProductView : ShopProductView
{
    public virtual void EnableInfoButton()
    {
    }

    public virtual void DisableInfoButton()
    {
    }
}
