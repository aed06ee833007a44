/// <summary>
/// Every instance equals every other, with a constant hash to match.
/// </summary>
public sealed class ArsenalExtraSlotsProductIdentity : ShopProductIdentity
{
	public override bool Equals(object other)
	{
		return other is ArsenalExtraSlotsProductIdentity;
	}

	public override int GetHashCode()
	{
		return 0;
	}
}
