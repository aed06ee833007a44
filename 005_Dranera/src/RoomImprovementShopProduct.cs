/*
 * Upgrades one named improvement inside a room and supplies the texts and values the shop shows
 * for it. The price and the formatted price are fixed from the upgrade cost at construction, while
 * IsEnoughMoney re-reads the current cost each time. Acquire asks the room to upgrade. Success
 * arrives through the room's Upgraded event when the event names this improvement, and the handler
 * then unsubscribes. The display helpers show the next level, clamped to the maximum, and
 * parameter values at the current level, with per-improvement adjustments and the increase to the
 * next level.
 */
using UnityEngine;
using Money = Dranera.PocketTroopers.Common.Money;

public sealed class RoomImprovementShopProduct : ShopProduct
{
    private readonly Price price;
    private readonly RoomImprovement improvement;
    private readonly Dranera.PocketTroopers.Common.Configuration.RoomImprovementConfig cfg;
    private readonly string formatedPrice;
    private readonly Player player;
    private readonly Room containingRoom;
    private readonly string name;

    public RoomImprovementShopProduct(
        ShopProductNewArrivalMarker newArrivalMarker,
        Player player,
        Room containingRoom,
        RoomImprovement improvement,
        Dranera.PocketTroopers.Common.Configuration.RoomImprovementConfig improvementConfig)
        : base(ShopProductType.Upgrade, newArrivalMarker)
    {
        Money upgradeCost = improvement.UpgradeCost;
        this.player = player;
        this.containingRoom = containingRoom;
        this.improvement = improvement;
        name = improvement.Name.ToLocalizedName();
        price = new Price(upgradeCost);
        cfg = improvementConfig;
        // Only the Virtual part of the cost is formatted for display.
        formatedPrice = FormatNumberWithDelimiters.GetFormatedDouble(upgradeCost.Virtual);
        // The subscription is made here rather than in Acquire. Any Upgraded event for this
        // improvement name therefore raises the success signal and unsubscribes, whichever code
        // started the upgrade.
        containingRoom.Upgraded += ContainingRoom_Upgraded;
    }

    public override Price Price
    {
        get { return price; }
    }

    public override bool IsEnoughMoney
    {
        get
        {
            // Reads the live cost, which can differ from the Price captured at construction if the
            // improvement has changed since.
            Money upgradeCost = improvement.UpgradeCost;
            return player.Money.IsEnough(upgradeCost);
        }
    }

    public override string Name
    {
        get { return name; }
    }

    public override string ProductDescription
    {
        get
        {
            // Shows the next level, capped at the maximum. For example, level 2 of 5 shows 3, and
            // level 5 of 5 shows 5 instead of 6.
            var lvlToDisplay = Mathf.Clamp(improvement.Level + 1, 0, improvement.MaxLevel);
            return Loc.Room.GetImprovementDescription(improvement.Name, lvlToDisplay);
        }
    }

    public override string FormatedPrice
    {
        get { return formatedPrice; }
    }

    public Dranera.PocketTroopers.Common.RoomImprovementName ImprovementName
    {
        get { return improvement.Name; }
    }

    public int ImprovementLevel
    {
        get { return improvement.Level; }
    }
    
    public int ImprovementMaxLevel
    {
        get { return improvement.MaxLevel; }
    }

    public string PictureName
    {
        get 
        {
            var lvlToDisplay = Mathf.Clamp(improvement.Level + 1, 0, improvement.MaxLevel);
            // Uses the same clamped next level as the description, so the icon and the text
            // describe the same level.
            return cfg.GetLevelConfiguration(lvlToDisplay).IconId;
        }
    }

    public bool IsUpgradeRequirementSatisfied
    {
        get { return improvement.UpgradeRequirement.IsConditionSatisfied; }
    }

    public string RequiredImprovement
    {
        get { return improvement.UpgradeRequirement.RequiredImprovementName; }
    }

    public int RequiredImprovementLevel
    {
        get { return improvement.UpgradeRequirement.RequiredImprovementLevel; }
    }

    public bool IsImprovementFullyUpgraded
    {
        // Exact equality with MaxLevel; a level above the maximum would not count as fully
        // upgraded.
        get { return improvement.Level == improvement.MaxLevel; }
    }

    public override bool CanAcquire()
    {
        // Acquirable only when the improvement is below its maximum level, its prerequisite
        // improvement is met and the player can pay the current cost.
        return !IsImprovementFullyUpgraded && IsUpgradeRequirementSatisfied && IsEnoughMoney;
    }

    public override void Acquire()
    {
        base.Acquire();
        containingRoom.UpgradeImprovement(ImprovementName);
    }

    public string GetParameterValue(Dranera.PocketTroopers.Common.Configuration.RoomImprovementParameter parameter)
    {
        // The value is taken at the current level, not the next one.
        var parameterValue = parameter.GetValue(improvement.Level);
        if (improvement.Name == Dranera.PocketTroopers.Common.RoomImprovementName.Laboratory
            && parameter.Name == Dranera.PocketTroopers.Common.Configuration.RoomImprovementParameterName.SimultaneousProduction)
        {
            // Laboratory simultaneous production is shown one lower than the configured value,
            // e.g. a configured 3 displays as 2.
            --parameterValue;
        }

        // The arsenal value includes arsenal extra slots once they are unlocked, matching what the
        // player actually has.
        if (improvement.Name == Dranera.PocketTroopers.Common.RoomImprovementName.Arsenal
            && player.Army.IsArsenalExtraSlotsUnlocked)
        {
            var extraSlots = new GameConfigProvider();
            // Adds the configured extra slot count on top of the arsenal's level value, e.g. 20 +
            // 5 = 25.
            parameterValue += extraSlots.GetArsenalExtraSlotsCount();
        }

        return UpgradeParameterConverter.GetParameterString(
            improvement.Name,
            parameter.Name,
            parameterValue);
    }

    public string GetParameterIncreaseValue(Dranera.PocketTroopers.Common.Configuration.RoomImprovementParameter parameter)
    {
        try
        {
            // The increase is the next level's value minus the current one, e.g. 10 and 14 give 4.
            // When GetValue throws InvalidOperationException for either level, the error is logged
            // and an empty string is returned.
            var increaseValue = parameter.GetValue(ImprovementLevel + 1) - parameter.GetValue(ImprovementLevel);
            
            return UpgradeParameterConverter.GetParameterString(
                ImprovementName,
                parameter.Name,
                increaseValue);
        }
        catch (System.InvalidOperationException)
        {
            Logger.LogError(
                string.Format(
                    "Parameter {0} value for the improvement {1} of {2} or {3} level is not defined in configuration.",
                    parameter.Name,
                    ImprovementName,
                    ImprovementLevel,
                    ImprovementLevel + 1),
                "UNGROUPED");
            return string.Empty;
        }
    }

    public System.Collections.ObjectModel.Collection<Dranera.PocketTroopers.Common.Configuration.RoomImprovementParameter> GetImprovementParameters()
    {
        // Returns the config's own parameter collection rather than a copy.
        return cfg.Parameters;
    }

    private void ContainingRoom_Upgraded(RoomUpgradedEventArgs e)
    {
        // Upgrades of other improvements in the same room are ignored and keep the subscription
        // alive.
        if (e.UpgradedImprovement == ImprovementName)
        {
            containingRoom.Upgraded -= ContainingRoom_Upgraded;
            OnAcquireSucceeded();
        }
    }
}
