using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.Common.Utils;

/// <summary>
/// A soldier of the player's army. It holds the server's data for the soldier and sends the
/// soldier's requests (skills, healing) through the soldier component; each reply updates the
/// player's resources and the soldier, and then raises the matching event.
/// </summary>
public class Soldier : ISoldier, IUISoldierData, ISkillsCollectionOwner
{
    private readonly ISoldierComponent soldierComponent;
    private readonly IHasResources resources;
    private readonly SkillsCollection skillsCollection;
    private readonly GameConfigProvider configuration;

    private SoldierData data;
    private WeaponName preferredWeapon;

    public Soldier(SoldierData data, ISoldierComponent soldierComponent, IHasResources resources, GameConfigProvider configuration)
    {
        this.data = data;
        this.soldierComponent = soldierComponent;
        this.resources = resources;
        this.configuration = configuration;
        this.skillsCollection = new SkillsCollection(data.SkillSlots);
        this.skillsCollection.Changed += this.SkillsCollection_Changed;
        this.preferredWeapon = this.GetPreferredWeapon();
    }

    public event Action<SoldierStatusChangedEventArgs> StatusChanged;

    public event Action<WeaponName> PreferredWeaponChanged;

    public event Action<SkillSlot> SkillPurchased;

    public event Action SkillSold;

    public event Action SkillsCollectionChanged;

    public event Action<SkillOperationEventArgs> LevelUpSkillSucceded;

    public event Action<SkillOperationEventArgs> SkillEvolutionSucceeded;

    /// <summary>
    /// A reply that changed the whole army (a skill evolution started); the army applies it.
    /// </summary>
    public event Action<ArmyEventArgs> ArmyChanged;

    public int Id
    {
        get { return this.data.Id; }
    }

    public FullName FullName
    {
        get { return this.data.FullName; }
        set { this.data.FullName = value; }
    }

    public SoldierClass Class
    {
        get { return this.data.Class; }
    }

    public Genome Genome
    {
        get { return this.data.Genome; }
    }

    public SoldierGrade Grade
    {
        get { return this.data.Grade; }
    }

    public int Level
    {
        get { return this.data.Level; }
    }

    public int Experience
    {
        get { return this.data.Experience; }
    }

    public int Attack
    {
        get { return this.data.Attack; }
    }

    public int Defense
    {
        get { return this.data.Defense; }
    }

    public int Accuracy
    {
        get { return this.data.Accuracy; }
    }

    public int HealthPoints
    {
        get { return this.data.HealthPoints; }
    }

    public bool IsFighter
    {
        get { return this.data.IsFighter; }
    }

    public int FightingSquadIndex
    {
        get { return this.data.FightingSquadIndex; }
    }

    public SoldierStatus Status
    {
        get { return this.data.Status; }
    }

    public Wound Wound
    {
        get { return this.data.Wound; }
    }

    public Training Training
    {
        get { return this.data.Training; }
    }

    /// <summary>
    /// The number of the soldier's next training, from 1. The trainings done are read from the
    /// points the soldier's parameters hold above the base values of its class, grade and level,
    /// each training having given the points the configuration gives its number.
    /// </summary>
    public int NextTrainingNumber
    {
        get
        {
            int trainedPoints = this.Attack + this.Defense + this.Accuracy + this.HealthPoints
                - this.configuration.GetBaseParameters(this.Class, this.Grade, this.Level).Values.Sum();
            int number = 1;
            while (trainedPoints > 0)
            {
                trainedPoints -= this.configuration.GetTrainingPointAvailable(number);
                number++;
            }

            return number;
        }
    }

    /// <summary>
    /// The weapon of the first active skill that is a weapon.
    /// </summary>
    public WeaponName PreferredWeapon
    {
        get { return this.preferredWeapon; }
    }

    public ISkillsCollection SkillsCollection
    {
        get { return this.skillsCollection; }
    }

    public IList<ActiveSkillSlot> ActiveSkillSlots
    {
        get { return this.skillsCollection.SkillSlots.OfType<ActiveSkillSlot>().ToList(); }
    }

    IEnumerable<ActiveSkillSlot> IUISoldierData.ActiveSkillSlots
    {
        get { return this.ActiveSkillSlots; }
    }

    public Skill[] ActiveSkills
    {
        get { return this.ActiveSkillSlots.Where(slot => slot.Skill != null).Select(slot => slot.Skill).ToArray(); }
    }

    /// <summary>
    /// Where the soldier stays in the military base: the hospital while healing, the gym while
    /// training, the headquarters when in the fighting squad, otherwise the warehouse.
    /// </summary>
    public RoomName GetRoom()
    {
        switch (this.Status)
        {
            case SoldierStatus.Healing:
                return RoomName.Hospital;
            case SoldierStatus.Training:
                return RoomName.Gym;
        }

        return this.IsFighter ? RoomName.Headquarters : RoomName.Warehouse;
    }

    public AbstractSoldierData ToAbstractSoldier()
    {
        return this.data.ToAbstractSoldier();
    }

    /// <summary>
    /// Takes the server's data for the soldier; a change of status or of squad membership raises
    /// StatusChanged.
    /// </summary>
    public void Update(SoldierData soldierData)
    {
        var previousStatus = this.data.Status;
        var wasFighter = this.data.IsFighter;
        var previousWound = this.data.Wound;

        this.data = soldierData;
        this.skillsCollection.Update(soldierData.SkillSlots);

        if (previousStatus != soldierData.Status || wasFighter != soldierData.IsFighter || previousWound != soldierData.Wound)
        {
            this.OnStatusChanged(new SoldierStatusChangedEventArgs(this, previousStatus, wasFighter));
        }
    }

    public void SendCompleteHealingRequest()
    {
        var operation = this.soldierComponent.CompleteSoldierHealing(this.Id);
        operation.Succeeded += this.SoldierOperation_Succeeded;
        operation.Send();
    }

    /// <summary>
    /// Starts the soldier's next training, paid in money; the distribution spreads the training's
    /// points over the base parameters.
    /// </summary>
    public void SendTrainingRequest(IDictionary<BaseParameter, int> distribution)
    {
        var operation = this.soldierComponent.TrainSoldier(this.Id, distribution);
        operation.Succeeded += this.SoldierOperation_Succeeded;
        operation.Send();
    }

    /// <summary>
    /// Finishes the running training at once, for money.
    /// </summary>
    public void SendCompleteTrainingRequest()
    {
        var operation = this.soldierComponent.CompleteSoldierTraining(this.Id);
        operation.Succeeded += this.SoldierOperation_Succeeded;
        operation.Send();
    }

    /// <summary>
    /// False when the slot is not empty or already waits for a bought skill; the request is not
    /// sent then.
    /// </summary>
    public bool TrySendBuySkillRequest(int slotIndex)
    {
        if (!this.skillsCollection.IsSlotEmpty(slotIndex) || this.skillsCollection.SlotsWaitingForSkill.Contains(slotIndex))
        {
            return false;
        }

        this.skillsCollection.AddSlotWaitingForSkill(slotIndex);
        var operation = this.soldierComponent.BuySoldierSkill(this.Id, slotIndex);
        operation.Succeeded += e =>
        {
            this.skillsCollection.RemoveSlotWaitingForSkill(slotIndex);
            this.resources.SetResources(e.Money, e.SkillPoints);
            var slot = this.skillsCollection.UpdateSlot(e.SkillSlot);
            this.OnSkillPurchased(slot);
        };
        operation.Failed += e => this.skillsCollection.RemoveSlotWaitingForSkill(slotIndex);
        operation.Send();
        return true;
    }

    public void SendSellSkillRequest(int slotIndex)
    {
        var operation = this.soldierComponent.SellSoldierSkill(this.Id, slotIndex);
        operation.Succeeded += e =>
        {
            this.resources.SetResources(e.Money, e.SkillPoints);
            this.skillsCollection.UpdateSlot(e.SkillSlot);
            this.OnSkillSold();
        };
        operation.Send();
    }

    public void LevelUpSkillRequest(int slotIndex)
    {
        var operation = this.soldierComponent.LevelUpSoldierSkill(this.Id, slotIndex);
        operation.Succeeded += e =>
        {
            this.resources.SetResources(e.Money, e.SkillPoints);
            this.skillsCollection.UpdateSkill(e.SkillSlot);
            this.OnLevelUpSkillSucceded(e);
        };
        operation.Send();
    }

    public void InstantSkillEvolutionRequest(int slotIndex)
    {
        var operation = this.soldierComponent.UpSkillGrade(this.Id, slotIndex);
        operation.Succeeded += e =>
        {
            this.resources.SetResources(e.Money, e.SkillPoints);
            this.skillsCollection.UpdateSkill(e.SkillSlot);
            this.OnSkillEvolutionSucceeded(e);
        };
        operation.Send();
    }

    public void StartSkillEvolution(int slotIndex)
    {
        var operation = this.soldierComponent.StartSkillEvolution(this.Id, slotIndex);
        operation.Succeeded += this.OnArmyChanged;
        operation.Send();
    }

    private WeaponName GetPreferredWeapon()
    {
        var weaponSkill = this.ActiveSkills.FirstOrDefault(skill => SkillUtils.IsWeapon(skill.Name));
        return weaponSkill != null ? SkillUtils.GetSkillWeapon(weaponSkill.Name) : default(WeaponName);
    }

    private void SoldierOperation_Succeeded(SoldierOperationEventArgs e)
    {
        this.resources.SetResources(e.Money, e.SkillPoints);
        this.Update(e.SoldierData);
    }

    private void SkillsCollection_Changed()
    {
        var weapon = this.GetPreferredWeapon();
        if (weapon != this.preferredWeapon)
        {
            this.preferredWeapon = weapon;
            if (this.PreferredWeaponChanged != null)
            {
                this.PreferredWeaponChanged(weapon);
            }
        }

        if (this.SkillsCollectionChanged != null)
        {
            this.SkillsCollectionChanged();
        }
    }

    private void OnStatusChanged(SoldierStatusChangedEventArgs e)
    {
        var handler = this.StatusChanged;
        if (handler != null)
        {
            handler(e);
        }
    }

    private void OnSkillPurchased(SkillSlot slot)
    {
        var handler = this.SkillPurchased;
        if (handler != null)
        {
            handler(slot);
        }
    }

    private void OnSkillSold()
    {
        var handler = this.SkillSold;
        if (handler != null)
        {
            handler();
        }
    }

    private void OnLevelUpSkillSucceded(SkillOperationEventArgs e)
    {
        var handler = this.LevelUpSkillSucceded;
        if (handler != null)
        {
            handler(e);
        }
    }

    private void OnSkillEvolutionSucceeded(SkillOperationEventArgs e)
    {
        var handler = this.SkillEvolutionSucceeded;
        if (handler != null)
        {
            handler(e);
        }
    }

    private void OnArmyChanged(ArmyEventArgs e)
    {
        var handler = this.ArmyChanged;
        if (handler != null)
        {
            handler(e);
        }
    }
}
