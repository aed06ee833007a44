/*
 * Base for shop product identities. Subclasses must supply value equality and hashing, and == and
 * != route through them, with null handled here.
 */
using System;

public abstract class ShopProductIdentity
{
	public static bool operator ==(ShopProductIdentity lhs, ShopProductIdentity rhs)
	{
		return Equals(lhs, rhs);
	}

	public static bool operator !=(ShopProductIdentity lhs, ShopProductIdentity rhs)
	{
		return !Equals(lhs, rhs);
	}

	/// <summary>
	/// Both null counts as equal and one null as unequal; otherwise the left operand's Equals
	/// decides. ReferenceEquals keeps the overloaded == from being re-entered.
	/// </summary>
	public static bool Equals(ShopProductIdentity shopProductIdentity1, ShopProductIdentity shopProductIdentity2)
	{
		if (!object.ReferenceEquals(shopProductIdentity1, null))
		{
			return shopProductIdentity1.Equals(shopProductIdentity2);
		}
		if (!object.ReferenceEquals(shopProductIdentity2, null))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// By default a product replaces no other; subclasses override this.
	/// </summary>
	public virtual bool IsReplace(ShopProductIdentity identity)
	{
		return false;
	}

	public abstract override bool Equals(object other);

	public abstract override int GetHashCode();
}
