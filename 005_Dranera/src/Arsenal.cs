using System;
using System.Collections.Generic;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

/// <summary>
/// The army's store of skills not given to a soldier. Its slot indexes start at
/// Constants.ArsenalSlotsStartIndex. Requests go through the army component; each reply updates
/// the player's resources and the slots, and then raises the matching event.
/// </summary>
public class Arsenal : ISkillsCollectionOwner
{
    private readonly IArmyComponent armyComponent;
    private readonly IHasResources resources;
    private readonly SkillsCollection skillsCollection;

    public Arsenal(IList<SkillSlot> skillSlots, IArmyComponent armyComponent, IHasResources resources)
    {
        this.armyComponent = armyComponent;
        this.resources = resources;
        this.skillsCollection = new SkillsCollection(skillSlots);
        this.skillsCollection.Changed += this.SkillsCollection_Changed;
    }

    public event Action<ArsenalExtraSlotsUnlockedEventArgs> ArsenalExtraSlotsUnlocked;

    public event Action<SkillSlot> SkillPurchased;

    public event Action SkillSold;

    public event Action SkillsCollectionChanged;

    public event Action<SkillOperationEventArgs> LevelUpSkillSucceded;

    public event Action<SkillOperationEventArgs> SkillEvolutionSucceeded;

    /// <summary>
    /// A reply that changed the whole army (a skill evolution started); the army applies it.
    /// </summary>
    public event Action<ArmyEventArgs> ArmyChanged;

    public ISkillsCollection SkillsCollection
    {
        get { return this.skillsCollection; }
    }

    /// <summary>
    /// The extra slots are for an arsenal that can grow no more: its room improvement is at its
    /// last level.
    /// </summary>
    public bool IsUpgradeRequirementSatisfied
    {
        get { return GameContext.Game.Player.MilitaryBase.GetImprovement(RoomImprovementName.Arsenal).FullyUpgraded; }
    }

    /// <summary>
    /// Takes the server's arsenal; isStateChanged tells whether the slots still differ from the
    /// server's (false when they come from the server).
    /// </summary>
    public void SetArsenalData(ArsenalDTO arsenalData, bool isStateChanged)
    {
        this.skillsCollection.Update(arsenalData.ToEntity());
        this.skillsCollection.IsStateChanged = isStateChanged;
    }

    public void UnlockArsenalExtraSlots()
    {
        var operation = this.armyComponent.UnlockArsenalExtraSlots();
        operation.Succeeded += e =>
        {
            // The reply is the whole player, which now has the extra slots.
            GameContext.Game.Player.Update(e.ProfileData);
            this.OnArsenalExtraSlotsUnlocked(new ArsenalExtraSlotsUnlockedEventArgs());
        };
        operation.Send();
    }

    /// <summary>
    /// The arsenal has no buy request: skills come into it from rewards and soldiers.
    /// </summary>
    public bool TrySendBuySkillRequest(int slotIndex)
    {
        return false;
    }

    public void SendSellSkillRequest(int slotIndex)
    {
        var operation = this.armyComponent.SellArsenalSkill(slotIndex);
        operation.Succeeded += e =>
        {
            this.resources.SetResources(e.Money, e.SkillPoints);
            this.skillsCollection.UpdateSlot(e.SkillSlot);
            if (this.SkillSold != null)
            {
                this.SkillSold();
            }
        };
        operation.Send();
    }

    public void LevelUpSkillRequest(int slotIndex)
    {
        var operation = this.armyComponent.LevelUpArsenalSkill(slotIndex);
        operation.Succeeded += e =>
        {
            this.resources.SetResources(e.Money, e.SkillPoints);
            this.skillsCollection.UpdateSkill(e.SkillSlot);
            if (this.LevelUpSkillSucceded != null)
            {
                this.LevelUpSkillSucceded(e);
            }
        };
        operation.Send();
    }

    public void InstantSkillEvolutionRequest(int slotIndex)
    {
        var operation = this.armyComponent.ArsenalSkillEvolution(slotIndex);
        operation.Succeeded += e =>
        {
            this.resources.SetResources(e.Money, e.SkillPoints);
            this.skillsCollection.UpdateSkill(e.SkillSlot);
            if (this.SkillEvolutionSucceeded != null)
            {
                this.SkillEvolutionSucceeded(e);
            }
        };
        operation.Send();
    }

    public void StartSkillEvolution(int slotIndex)
    {
        var operation = this.armyComponent.StartArsenalSkillEvolution(slotIndex);
        operation.Succeeded += e =>
        {
            if (this.ArmyChanged != null)
            {
                this.ArmyChanged(e);
            }
        };
        operation.Send();
    }

    private void SkillsCollection_Changed()
    {
        if (this.SkillsCollectionChanged != null)
        {
            this.SkillsCollectionChanged();
        }
    }

    private void OnArsenalExtraSlotsUnlocked(ArsenalExtraSlotsUnlockedEventArgs e)
    {
        var handler = this.ArsenalExtraSlotsUnlocked;
        if (handler != null)
        {
            handler(e);
        }
    }
}
