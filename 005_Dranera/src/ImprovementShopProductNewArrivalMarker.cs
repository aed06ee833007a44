/*
 * Decides whether a room improvement product counts as new in the shop. The improvement's next
 * level must be buyable, and its upgrade must depend on another improvement that has reached the
 * required level. The identity pairs the improvement's name with its current level, so each level
 * is tracked as its own product.
 */
using Dranera.PocketTroopers.Common;

public sealed class ImprovementShopProductNewArrivalMarker : ShopProductNewArrivalMarker
{
    private readonly MilitaryBase militaryBase;
    private readonly RoomImprovement improvement;

    public ImprovementShopProductNewArrivalMarker(MilitaryBase militaryBase, RoomImprovement improvement)
    {
        this.militaryBase = militaryBase;
        this.improvement = improvement;
    }

    protected override bool IsNewInShop
    {
        get { return IsUpgradeAvailable && IsJustBecomeAvailable; }
    }

    protected override ShopProductIdentity ShopProductIdentity
    {
        get { return new RoomImprovementShopProductIdentity(improvement.Name, improvement.Level); }
    }

    private bool IsUpgradeAvailable
    {
        get
        {
            // At max level there is no further upgrade, so the product is never new, whatever its
            // requirement says.
            var isUpgradeMaximalLevel = improvement.Level == improvement.MaxLevel;
            return !isUpgradeMaximalLevel && improvement.UpgradeRequirement.IsConditionSatisfied;
        }
    }

    private bool IsJustBecomeAvailable
    {
        get
        {
            var upgradeRequirement = improvement.UpgradeRequirement;

            if (!upgradeRequirement.RequiredImprovement.HasValue)
            {
                return false;
            }

            var requiredImprovementName = upgradeRequirement.RequiredImprovement.Value;
            var improvementLevel = GetImprovementLevel(requiredImprovementName);

            var requiredImprovementMinimalLevel = upgradeRequirement.RequiredImprovementLevel;
            // A minimal level of zero or less means there is no real dependency, so an upgrade
            // without a prerequisite is never marked new. For example, required level 2 with the
            // prerequisite at level 3 gives true, and at level 1 gives false.
            var hasImprovementRequirement = requiredImprovementMinimalLevel > 0;

            return hasImprovementRequirement && improvementLevel >= requiredImprovementMinimalLevel;
        }
    }

    private int GetImprovementLevel(RoomImprovementName improvementName)
    {
        // The prerequisite is looked up across the whole military base, not only in this
        // improvement's room.
        var improvement = militaryBase.GetImprovement(improvementName);

        return improvement.Level;
    }
}
