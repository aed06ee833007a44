/// <summary>
/// View of an offer of content (a pack) for a limited time; resource offers sort after it.
/// </summary>
public abstract class ContentOfferProductView : InAppPurchaseProductView
{
}
