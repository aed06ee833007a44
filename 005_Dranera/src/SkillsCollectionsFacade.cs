/*
 * Sends each index-based skill action from the skills screens to the owner that holds the slot,
 * soldier or arsenal, and re-raises the owners' purchase, sale, level-up and evolution events and
 * the army's repairs as its own. Moves, merges and swaps check through CanPutSkill that a skill
 * entering the soldier's slots suits its class and level. They then act on the destination owner's
 * SkillsCollection, which changes the slot objects themselves, so a skill can cross between
 * owners. After a change, OnCollectionsChanged raises the changed event of each side the two slots
 * belong to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Logics;

/// <summary>
/// One soldier's skills and the arsenal's seen as one set of slots, for the skills screens. A slot
/// index below Constants.ArsenalSlotsStartIndex is the soldier's, any other the arsenal's. Without
/// a soldier only the arsenal's slots exist. Dispose detaches it from the soldier and the arsenal.
/// </summary>
public class SkillsCollectionsFacade
{
    private readonly Soldier soldier;
    private readonly Arsenal arsenal;
    private readonly Army army;
    /// <summary>
    /// Used only by CanPutSkill.
    /// </summary>
    private readonly ISoldierConfigurationBase soldierConfiguration = new GameConfigProvider();

    public SkillsCollectionsFacade(Soldier soldier, Arsenal arsenal, Army army)
    {
        this.soldier = soldier;
        this.arsenal = arsenal;
        this.army = army;
        // The army and the arsenal are used here without a check, so unlike the soldier they must
        // not be null.
        this.army.SkillsRepaired += this.Army_SkillsRepaired;

        this.AddOwnerEventHandlers(this.arsenal);
        this.arsenal.SkillsCollectionChanged += this.Arsenal_SkillsCollectionChanged;
        if (this.soldier != null)
        {
            this.AddOwnerEventHandlers(this.soldier);
            this.soldier.SkillsCollectionChanged += this.Soldier_SkillsCollectionChanged;
        }
    }

    public event Action<SkillSlot> SkillPurchased;

    public event Action SkillSold;

    public event Action<SkillOperationEventArgs> LevelUpSkillSucceded;

    public event Action<SkillOperationEventArgs> SkillEvolutionSucceded;

    public event Action<SkillSlot> SkillRepaired;

    public event Action ArsenalSkillsCollectionChanged;

    public event Action SoldiersSkillsCollectionChanged;

    /// <summary>
    /// 0 without a soldier.
    /// </summary>
    public int SoldierId
    {
        // Army_SkillsRepaired filters the army's repairs by this value.
        get { return this.soldier != null ? this.soldier.Id : 0; }
    }

    public SoldierClass SoldierClass
    {
        // This and SoldierLevel read the soldier without a check, so they only work for a facade
        // made with a soldier.
        get { return this.soldier.Class; }
    }

    public int SoldierLevel
    {
        get { return this.soldier.Level; }
    }

    public void Dispose()
    {
        this.army.SkillsRepaired -= this.Army_SkillsRepaired;
        this.RemoveOwnerEventHandlers(this.arsenal);
        this.arsenal.SkillsCollectionChanged -= this.Arsenal_SkillsCollectionChanged;
        if (this.soldier != null)
        {
            this.RemoveOwnerEventHandlers(this.soldier);
            this.soldier.SkillsCollectionChanged -= this.Soldier_SkillsCollectionChanged;
        }
    }

    public IEnumerable<int> GetSlotsWaitingForSkills()
    {
        var waiting = this.arsenal.SkillsCollection.SlotsWaitingForSkill.AsEnumerable();
        // Arsenal indexes come first, then the soldier's.
        return this.soldier != null ? waiting.Concat(this.soldier.SkillsCollection.SlotsWaitingForSkill) : waiting;
    }

    public bool IsSlotEmpty(int slotIndex)
    {
        return this.GetOwner(slotIndex).SkillsCollection.IsSlotEmpty(slotIndex);
    }

    /// <summary>
    /// A skill the soldier cannot use is not moved into the soldier's slots.
    /// </summary>
    public SkillMoveResult TryMoveSkill(int sourceSlotIndex, int destinationSlotIndex)
    {
        var source = this.GetSlot(sourceSlotIndex);
        var destination = this.GetSlot(destinationSlotIndex);

        // An empty source skips the class check; the collection's TryMoveSkill then refuses it,
        // which gives Failed.
        if (source.Skill != null && !this.CanPutSkill(source.Skill, destinationSlotIndex))
        {
            return SkillMoveResult.Rejected;
        }

        // Only the destination's collection is marked changed and raises Changed, although the
        // source slot, possibly the other owner's, is emptied too.
        if (!this.GetOwner(destinationSlotIndex).SkillsCollection.TryMoveSkill(source, destination))
        {
            return SkillMoveResult.Failed;
        }

        // A move from a soldier slot to an arsenal slot raises both ArsenalSkillsCollectionChanged
        // and SoldiersSkillsCollectionChanged.
        this.OnCollectionsChanged(sourceSlotIndex, destinationSlotIndex);
        return SkillMoveResult.Moved;
    }

    /// <summary>
    /// Skills that do not merge are Rejected instead of Failed when swapping them would give the
    /// soldier a skill it cannot use.
    /// </summary>
    public SkillsMergeResult Merge(int sourceSlotIndex, int destinationSlotIndex)
    {
        var source = this.GetSlot(sourceSlotIndex);
        var destination = this.GetSlot(destinationSlotIndex);

        var result = this.GetOwner(destinationSlotIndex).SkillsCollection.Merge(source, destination);
        // Checked only after the attempt. A merge that goes through leaves each skill in its own
        // slot, so it needs no permission. The previous states come from the collection's result.
        if (result.Type == SkillsMergeResultType.Failed
            && ((source.Skill != null && !this.CanPutSkill(source.Skill, destinationSlotIndex))
                || (destination.Skill != null && !this.CanPutSkill(destination.Skill, sourceSlotIndex))))
        {
            return new SkillsMergeResult(SkillsMergeResultType.Rejected, result.SourceSlotPreviousState, result.DestinationSlotPreviousState);
        }

        // Failed and EvolutionRequired change nothing, so no event is raised. A Partial where
        // nothing moved, with the destination at the top level of the last grade, still raises
        // them.
        if (result.Type == SkillsMergeResultType.Full || result.Type == SkillsMergeResultType.Partial)
        {
            this.OnCollectionsChanged(sourceSlotIndex, destinationSlotIndex);
        }

        return result;
    }

    /// <summary>
    /// Swaps the two skills unless the soldier would get a skill it cannot use.
    /// </summary>
    public bool TrySwapSkills(int firstSlotIndex, int secondSlotIndex)
    {
        var first = this.GetSlot(firstSlotIndex);
        var second = this.GetSlot(secondSlotIndex);

        // Both directions are checked. A soldier skill going to the arsenal always passes; an
        // arsenal skill coming into the soldier's slots must pass the soldier's class and level.
        if ((first.Skill != null && !this.CanPutSkill(first.Skill, secondSlotIndex))
            || (second.Skill != null && !this.CanPutSkill(second.Skill, firstSlotIndex)))
        {
            return false;
        }

        // The first slot's owner does the swap, so only its collection is marked changed. It may
        // raise SkillEquipped if either slot is an active slot that now holds a skill.
        this.GetOwner(firstSlotIndex).SkillsCollection.SwapSkills(first, second);
        this.OnCollectionsChanged(firstSlotIndex, secondSlotIndex);
        return true;
    }

    public bool TrySendBySkillRequest(int slotIndex)
    {
        return this.GetOwner(slotIndex).TrySendBuySkillRequest(slotIndex);
    }

    public void SellSkillRequest(int slotIndex)
    {
        this.GetOwner(slotIndex).SendSellSkillRequest(slotIndex);
    }

    public void SkillInstantEvolutionRequest(int slotIndex)
    {
        this.GetOwner(slotIndex).InstantSkillEvolutionRequest(slotIndex);
    }

    public void StartSkillEvolution(int slotIndex)
    {
        this.GetOwner(slotIndex).StartSkillEvolution(slotIndex);
    }

    /// <summary>
    /// Repairs the soldier's broken skill in the slot for skill points; SkillRepaired tells when.
    /// </summary>
    public void MasterRepairRequest(int slotIndex)
    {
        // Reads the soldier without a check, so it only works for a facade made with a soldier;
        // the same holds for SelfRepairRequest.
        this.army.RepairSkill(this.soldier.Id, slotIndex, false);
    }

    /// <summary>
    /// Repairs the soldier's broken skill in the slot for free, at the cost of one of its levels.
    /// </summary>
    public void SelfRepairRequest(int slotIndex)
    {
        this.army.RepairSkill(this.soldier.Id, slotIndex, true);
    }

    /// <summary>
    /// Sends the soldier's and the arsenal's slots to the server; without a soldier nothing is
    /// sent.
    /// </summary>
    public void SynchronizeSkills()
    {
        if (this.soldier != null)
        {
            this.army.SynchronizeSkills(this.soldier.Id);
        }
    }

    private ISkillsCollectionOwner GetOwner(int slotIndex)
    {
        // Index ArsenalSlotsStartIndex - 1 goes to the soldier and ArsenalSlotsStartIndex itself
        // to the arsenal. Without a soldier, every index goes to the arsenal.
        if (this.soldier != null && slotIndex < Dranera.PocketTroopers.Common.Constants.ArsenalSlotsStartIndex)
        {
            return this.soldier;
        }

        return this.arsenal;
    }

    private SkillSlot GetSlot(int slotIndex)
    {
        return this.GetOwner(slotIndex).SkillsCollection[slotIndex];
    }

    /// <summary>
    /// The arsenal takes any skill; a soldier's slot only a skill its class may use at its level.
    /// </summary>
    private bool CanPutSkill(Skill skill, int slotIndex)
    {
        // Compares references: without a soldier, GetOwner always returns the arsenal, so every
        // skill is allowed.
        if (this.GetOwner(slotIndex) != this.soldier)
        {
            return true;
        }

        return this.soldierConfiguration.CanAssignSkill(this.soldier.Class, this.soldier.Level, skill.Name);
    }

    private void OnCollectionsChanged(int firstSlotIndex, int secondSlotIndex)
    {
        // Both indexes may belong to the same owner; Contains makes each event fire at most once
        // per change.
        var owners = new[] { this.GetOwner(firstSlotIndex), this.GetOwner(secondSlotIndex) };
        if (owners.Contains(this.arsenal))
        {
            // Calls the relay handler directly, so listeners get the same event as when the owner
            // reports its own change.
            this.Arsenal_SkillsCollectionChanged();
        }

        if (this.soldier != null && owners.Contains(this.soldier))
        {
            this.Soldier_SkillsCollectionChanged();
        }
    }

    private void AddOwnerEventHandlers(ISkillsCollectionOwner owner)
    {
        // The soldier and the arsenal share these handlers, so the relayed events do not say which
        // owner raised them; only SkillPurchased passes the slot.
        owner.SkillPurchased += this.Owner_SkillPurchased;
        owner.SkillSold += this.Owner_SkillSold;
        owner.LevelUpSkillSucceded += this.Owner_LevelUpSkillSucceded;
        owner.SkillEvolutionSucceeded += this.Owner_SkillEvolutionSucceeded;
    }

    private void RemoveOwnerEventHandlers(ISkillsCollectionOwner owner)
    {
        owner.SkillPurchased -= this.Owner_SkillPurchased;
        owner.SkillSold -= this.Owner_SkillSold;
        owner.LevelUpSkillSucceded -= this.Owner_LevelUpSkillSucceded;
        owner.SkillEvolutionSucceeded -= this.Owner_SkillEvolutionSucceeded;
    }

    private void Owner_SkillPurchased(SkillSlot slot)
    {
        if (this.SkillPurchased != null)
        {
            this.SkillPurchased(slot);
        }
    }

    private void Owner_SkillSold()
    {
        if (this.SkillSold != null)
        {
            this.SkillSold();
        }
    }

    private void Owner_LevelUpSkillSucceded(SkillOperationEventArgs e)
    {
        if (this.LevelUpSkillSucceded != null)
        {
            this.LevelUpSkillSucceded(e);
        }
    }

    private void Owner_SkillEvolutionSucceeded(SkillOperationEventArgs e)
    {
        if (this.SkillEvolutionSucceded != null)
        {
            this.SkillEvolutionSucceded(e);
        }
    }

    private void Army_SkillsRepaired(IEnumerable<BrokenSkill> skills)
    {
        // The army reports repairs for any soldier, so only this soldier's are kept. Each one
        // raises SkillRepaired once with the slot the repaired skill points back to, which the
        // SkillSlot.Skill setter keeps current.
        foreach (var skill in skills.Where(item => item.SoldierId == this.SoldierId))
        {
            if (this.SkillRepaired != null)
            {
                this.SkillRepaired(skill.Skill.SkillSlot);
            }
        }
    }

    private void Arsenal_SkillsCollectionChanged()
    {
        if (this.ArsenalSkillsCollectionChanged != null)
        {
            this.ArsenalSkillsCollectionChanged();
        }
    }

    private void Soldier_SkillsCollectionChanged()
    {
        if (this.SoldiersSkillsCollectionChanged != null)
        {
            this.SoldiersSkillsCollectionChanged();
        }
    }
}
