using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Networking.Rest;

/// <summary>
/// The player's army: its soldiers, its arsenal and the evolution in progress. Requests go through
/// the army component; each reply updates the player's resources and the army, and then raises the
/// matching event. Only one evolution runs at a time.
/// </summary>
public class Army : ISkillsSynchronizer
{
    private readonly IArmyComponent armyComponent;
    private readonly ISoldierComponent soldierComponent;
    private readonly IHasResources resources;
    private readonly List<Soldier> soldiers = new List<Soldier>();

    public Army(ArmyData armyData, IList<SkillSlot> arsenalSlots, IArmyComponent armyComponent, ISoldierComponent soldierComponent, IHasResources resources)
    {
        this.armyComponent = armyComponent;
        this.soldierComponent = soldierComponent;
        this.resources = resources;
        this.Arsenal = new Arsenal(arsenalSlots, armyComponent, resources);
        this.Arsenal.ArmyChanged += this.ArmyOperation_Succeeded;
        this.SkillTemporaryStorage = new SkillTemporaryStorage();
        this.Update(armyData, arsenalSlots);
    }

    public event Action Updated;

    public event Action EvolutionUpdated;

    public event Action<Soldier> LevelUpSucceded;

    public event Action<Soldier> GradeUpSucceded;

    public event Action<Soldier> SoldierRecruited;

    public event Action SoldierDeletedSucceeded;

    public event Action<SoldierStatusChangedEventArgs> SoldierStatusChanged;

    public event Action<IEnumerable<BrokenSkill>> SkillsRepaired;

    public string Name { get; private set; }

    public Arsenal Arsenal { get; private set; }

    public SkillTemporaryStorage SkillTemporaryStorage { get; private set; }

    /// <summary>
    /// Null when no evolution has been reported.
    /// </summary>
    public Evolution Evolution { get; private set; }

    public bool IsArsenalExtraSlotsUnlocked { get; private set; }

    public int FreeTrainingResetsCount { get; private set; }

    public Soldier[] Soldiers
    {
        get { return this.soldiers.ToArray(); }
    }

    public bool IsEmpty
    {
        get { return this.soldiers.Count == 0; }
    }

    /// <summary>
    /// Fighting squad members that can go into battle now (not healing or training).
    /// </summary>
    public Soldier[] ReadyFighters
    {
        get { return this.soldiers.Where(soldier => soldier.IsFighter && soldier.Status == SoldierStatus.Ready).ToArray(); }
    }

    /// <summary>
    /// Null when the army has no soldier with that id.
    /// </summary>
    public Soldier GetSoldier(int id)
    {
        return this.soldiers.FirstOrDefault(soldier => soldier.Id == id);
    }

    /// <summary>
    /// Takes the server's army and arsenal: known soldiers are updated, new ones added and missing
    /// ones dropped. Raises EvolutionUpdated and Updated.
    /// </summary>
    public void Update(ArmyData armyData, IList<SkillSlot> arsenalSlots)
    {
        this.Name = armyData.Name;
        this.Evolution = armyData.Evolution;
        this.IsArsenalExtraSlotsUnlocked = armyData.IsArsenalExtraSlotsUnlocked;
        this.FreeTrainingResetsCount = armyData.FreeTrainingResetsCount;

        foreach (var soldier in this.soldiers.Where(s => armyData.Soldiers.All(data => data.Id != s.Id)).ToList())
        {
            this.RemoveSoldier(soldier);
        }

        foreach (var soldierData in armyData.Soldiers)
        {
            var soldier = this.GetSoldier(soldierData.Id);
            if (soldier != null)
            {
                soldier.Update(soldierData);
            }
            else
            {
                this.AddSoldier(soldierData);
            }
        }

        this.Arsenal.SkillsCollection.Update(arsenalSlots);

        this.OnEvolutionUpdated();
        this.OnUpdated();
    }

    public void RecruitSoldier(SoldierData soldierData)
    {
        var soldier = this.AddSoldier(soldierData);
        if (this.SoldierRecruited != null)
        {
            this.SoldierRecruited(soldier);
        }
    }

    public void SellSoldier(int id)
    {
        var operation = this.armyComponent.SellSoldier(id);
        operation.Succeeded += e =>
        {
            this.ArmyOperation_Succeeded(e);
            if (this.SoldierDeletedSucceeded != null)
            {
                this.SoldierDeletedSucceeded();
            }
        };
        operation.Send();
    }

    public void LevelUpSoldier(int id)
    {
        var operation = this.armyComponent.LevelUpSoldier(id);
        operation.Succeeded += e =>
        {
            // A level is paid with soldier experience, which the resources holder does not keep.
            GameContext.Game.Player.Resources.SetSoldierXP(e.SoldierXP);
            var soldier = this.ApplySoldierOperation(e);
            if (this.LevelUpSucceded != null)
            {
                this.LevelUpSucceded(soldier);
            }
        };
        operation.Send();
    }

    /// <summary>
    /// Raises the soldier's grade at once, for money, without an evolution.
    /// </summary>
    public void InstantlyGradeUpSoldier(int id)
    {
        var operation = this.armyComponent.GradeUpSoldier(id);
        operation.Succeeded += e =>
        {
            var soldier = this.ApplySoldierOperation(e);
            if (this.GradeUpSucceded != null)
            {
                this.GradeUpSucceded(soldier);
            }
        };
        operation.Send();
    }

    public void StartSoldierEvolution(int id)
    {
        var operation = this.armyComponent.StartSoldierEvolution(id);
        operation.Succeeded += e =>
        {
            this.Evolution = e.Evolution;
            this.OnEvolutionUpdated();
        };
        operation.Send();
    }

    /// <summary>
    /// Finishes the running evolution at once, for money.
    /// </summary>
    public void CompleteEvolution()
    {
        var operation = this.armyComponent.CompleteEvolution();
        operation.Succeeded += this.ArmyOperation_Succeeded;
        operation.Send();
    }

    /// <summary>
    /// Sends the soldier's slots and the arsenal's slots; both count as synchronized once the
    /// server has taken them.
    /// </summary>
    public void SynchronizeSkills(int soldierId)
    {
        var soldier = this.GetSoldier(soldierId);
        var operation = this.armyComponent.SynchronizeSkills(soldierId, soldier.SkillsCollection.SkillSlots, this.Arsenal.SkillsCollection.SkillSlots);
        operation.Succeeded += e =>
        {
            soldier.SkillsCollection.IsStateChanged = false;
            this.Arsenal.SkillsCollection.IsStateChanged = false;
        };
        operation.Send();
    }

    /// <summary>
    /// Repairs the soldier's broken skill in the slot: for skill points, or for free at the cost
    /// of one of the skill's levels. Raises SkillsRepaired with the repaired skill.
    /// </summary>
    public void RepairSkill(int soldierId, int slotIndex, bool isFree)
    {
        var component = GameContext.Game.ComponentContainer.GetComponent<SoldierComponent>();
        var operation = isFree ? component.FreeRepairSkill(soldierId, slotIndex) : component.RepairSkill(soldierId, slotIndex);
        operation.Succeeded += e =>
        {
            this.resources.SetResources(e.Money, e.SkillPoints);
            var slot = this.GetSoldier(soldierId).SkillsCollection.UpdateSkill(e.SkillSlot);
            if (this.SkillsRepaired != null)
            {
                this.SkillsRepaired(new[] { new BrokenSkill(soldierId, slot.Skill) });
            }
        };
        operation.Send();
    }

    private Soldier AddSoldier(SoldierData soldierData)
    {
        var soldier = new Soldier(soldierData, this.soldierComponent, this.resources, new GameConfigProvider());
        soldier.StatusChanged += this.Soldier_StatusChanged;
        soldier.ArmyChanged += this.ArmyOperation_Succeeded;
        this.soldiers.Add(soldier);
        return soldier;
    }

    private void RemoveSoldier(Soldier soldier)
    {
        soldier.StatusChanged -= this.Soldier_StatusChanged;
        soldier.ArmyChanged -= this.ArmyOperation_Succeeded;
        this.soldiers.Remove(soldier);
    }

    private Soldier ApplySoldierOperation(SoldierOperationEventArgs e)
    {
        this.resources.SetResources(e.Money, e.SkillPoints);
        var soldier = this.GetSoldier(e.SoldierData.Id);
        soldier.Update(e.SoldierData);
        return soldier;
    }

    private void ArmyOperation_Succeeded(ArmyEventArgs e)
    {
        this.resources.SetResources(e.Money, e.SkillPoints);
        e.ArmyData.Name = this.Name;
        this.Update(e.ArmyData, e.ArsenalSlots);
    }

    private void Soldier_StatusChanged(SoldierStatusChangedEventArgs e)
    {
        var handler = this.SoldierStatusChanged;
        if (handler != null)
        {
            handler(e);
        }
    }

    private void OnEvolutionUpdated()
    {
        var handler = this.EvolutionUpdated;
        if (handler != null)
        {
            handler();
        }
    }

    private void OnUpdated()
    {
        var handler = this.Updated;
        if (handler != null)
        {
            handler();
        }
    }
}
