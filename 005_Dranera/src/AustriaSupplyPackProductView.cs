/// <summary>
/// View of the Austria supply pack; the other pack views sort after it.
/// </summary>
public abstract class AustriaSupplyPackProductView : InAppPurchaseProductView
{
}
