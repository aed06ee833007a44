/*
 * Identifies a room-improvement shop product by improvement name and level, with value equality
 * and a rule that a higher level replaces a lower level of the same improvement.
 */
using Dranera.PocketTroopers.Common;

public sealed class RoomImprovementProductIdentity : ShopProductIdentity
{
	public RoomImprovementName ImprovementName { get; private set; }

	public int ImprovementLevel { get; private set; }

	public RoomImprovementProductIdentity(RoomImprovementName roomImprovementName, int improvementLevel)
	{
		ImprovementName = roomImprovementName;
		ImprovementLevel = improvementLevel;
	}

	/// <summary>
	/// Needs the same improvement at a strictly higher level: level 3 replaces level 2, but not
	/// level 3 or any level of another improvement.
	/// </summary>
	public override bool IsReplace(ShopProductIdentity identity)
	{
		if (identity is RoomImprovementProductIdentity roomImprovementProductIdentity)
		{
			bool isSameImprovement = ImprovementName == roomImprovementProductIdentity.ImprovementName;
			bool isHigherLevel = ImprovementLevel > roomImprovementProductIdentity.ImprovementLevel;
			return isSameImprovement && isHigherLevel;
		}
		return false;
	}

	public override bool Equals(object other)
	{
		if (object.ReferenceEquals(this, other))
		{
			return true;
		}
		if (object.ReferenceEquals(other, null))
		{
			return false;
		}
		if (other is RoomImprovementProductIdentity roomImprovementProductIdentity)
		{
			return roomImprovementProductIdentity.ImprovementName == ImprovementName && ImprovementLevel == roomImprovementProductIdentity.ImprovementLevel;
		}
		return false;
	}

	public override int GetHashCode()
	{
		// XOR of both hashes; equal identities share name and level, so they hash alike.
		return ImprovementName.GetHashCode() ^ ImprovementLevel.GetHashCode();
	}

	public override string ToString()
	{
		return $"{ImprovementName} {ImprovementLevel}";
	}
}
