/*
 * Identifies a room improvement product by improvement name and level. Equality is by value over
 * both fields, and an identity replaces another for the same improvement at a lower level.
 */
using Dranera.PocketTroopers.Common;

public sealed class RoomImprovementShopProductIdentity : ShopProductIdentity
{
    public RoomImprovementShopProductIdentity(RoomImprovementName roomImprovementName, int improvementLevel)
    {
        ImprovementName = roomImprovementName;
        ImprovementLevel = improvementLevel;
    }

    public RoomImprovementName ImprovementName { get; private set; }

    public int ImprovementLevel { get; private set; }

    /// <summary>
    /// This is true only when the other identity names the same improvement at a strictly lower
    /// level. For example, name A at level 3 replaces A at level 2 but not A at level 3. Any other
    /// identity type gives false.
    /// </summary>
    public override bool IsReplace(ShopProductIdentity identity)
    {
        var otherIdentity = identity as RoomImprovementShopProductIdentity;

        if (otherIdentity != null)
        {
            var isSameImprovement = ImprovementName == otherIdentity.ImprovementName;
            var improvementLevel = ImprovementLevel > otherIdentity.ImprovementLevel;

            return isSameImprovement && improvementLevel;
        }

        return false;
    }

    public override bool Equals(object other)
    {
        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (ReferenceEquals(other, null))
        {
            return false;
        }

        var otherIdentity = other as RoomImprovementShopProductIdentity;

        if (otherIdentity != null)
        {
            return otherIdentity.ImprovementName == ImprovementName
                && ImprovementLevel == otherIdentity.ImprovementLevel;
        }

        return false;
    }

    public override int GetHashCode()
    {
        // The XOR of both hashes keeps equal identities hashing alike, though different pairs may
        // collide.
        return ImprovementName.GetHashCode() ^ ImprovementLevel.GetHashCode();
    }

    public override string ToString()
    {
        // The text is the name, a space, then the level.
        return ImprovementName + " " + ImprovementLevel;
    }
}
