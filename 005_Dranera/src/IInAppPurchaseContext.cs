/// <summary>
/// What an in-app purchase is made for, when it buys more than the purchase's own content.
/// </summary>
public interface IInAppPurchaseContext
{
}
