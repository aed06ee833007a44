using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Common.Utils;

/// <summary>
/// One improvement of a room at its current level. Costs and requirements are those of the next
/// level, the one an upgrade buys. Both shop UIs upgrade it: the old one through Upgrade, the new
/// one through the room's UpgradeImprovement.
/// </summary>
public class RoomImprovement
{
    private readonly IMilitaryBaseConfiguration configuration;

    public RoomImprovement(Room containingRoom, RoomImprovementConfig config, int level, IMilitaryBaseConfiguration configuration)
    {
        ContainingRoom = containingRoom;
        Config = config;
        Level = level;
        this.configuration = configuration;
    }

    public Room ContainingRoom { get; private set; }

    public RoomImprovementName Name
    {
        get { return Config.Name; }
    }

    public RoomImprovementName Id
    {
        get { return Name; }
    }

    public int Level { get; internal set; }

    public int MaxLevel
    {
        get { return configuration.GetImprovementMaxLevel(Name); }
    }

    public bool FullyUpgraded
    {
        get { return Level >= MaxLevel; }
    }

    public bool IsVisible
    {
        get { return configuration.GetImprovementVisibleState(Name); }
    }

    public bool IsVisibleInShop
    {
        get { return IsVisible; }
    }

    public string DisplayName
    {
        get { return configuration.GetImprovementDisplayName(ContainingRoom.Id, Name); }
    }

    public string Description
    {
        get { return configuration.GetImprovementDescription(ContainingRoom.Id, Name, Level); }
    }

    public Money UpgradeCost
    {
        get { return FullyUpgraded ? Money.Zero : configuration.GetImprovementUpgradeCost(Name, Level + 1); }
    }

    public ImprovementUpgadeRequirement UpgradeRequirement
    {
        get
        {
            if (FullyUpgraded)
            {
                return new ImprovementUpgadeRequirement(null, 0);
            }

            var requirement = configuration.GetUpgradeToLevelRequirement(Name, Level + 1);
            requirement.Check(ContainingRoom.MilitaryBase);
            return requirement;
        }
    }

    public bool UpgradeAvailable
    {
        get { return !FullyUpgraded && UpgradeRequirement.IsConditionSatisfied; }
    }

    /// <summary>
    /// The configuration asks no rank for an upgrade, so the first rank is enough.
    /// </summary>
    public PlayerRank PlayerRankToUpgrade
    {
        get { return PlayerRankUtils.First(); }
    }

    internal RoomImprovementConfig Config { get; private set; }

    public void Upgrade()
    {
        ContainingRoom.UpgradeImprovement(Name);
    }
}
