/// <summary>
/// Treats all instances as one identity: any two compare equal and they share the constant hash
/// code zero.
/// </summary>
public sealed class ArsenalExtraSlotsShopProductIdentity : ShopProductIdentity
{
    public override bool Equals(object other)
    {
        return other is ArsenalExtraSlotsShopProductIdentity;
    }

    public override int GetHashCode()
    {
        return 0;
    }
}
