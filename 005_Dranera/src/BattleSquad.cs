using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;

/// <summary>
/// One side of a battle as the client shows it: its soldiers with their health, and for the
/// player's side the consumables of the battle preparation. The playback changes the soldiers'
/// health; the squad passes each change on as HealthChanged and each death as SoldierKilled.
/// </summary>
public class BattleSquad : IBattleSquad, IBattleSquadConsumableActions
{
    private readonly List<BattleSoldier> soldiers = new List<BattleSoldier>();

    private readonly Money airStrikeRefillPrice;

    private readonly Money healingRefillPrice;

    private readonly Money resurrectionRefillPrice;

    public BattleSquad(SquadInfo squadInfo, Money airStrikeRefillPrice, Money healingRefillPrice, Money resurrectionRefillPrice)
    {
        Camp = squadInfo.Camp;
        this.airStrikeRefillPrice = airStrikeRefillPrice;
        this.healingRefillPrice = healingRefillPrice;
        this.resurrectionRefillPrice = resurrectionRefillPrice;
        Update(squadInfo);
    }

    public event Action<IBattleSquad> HealthChanged;

    public event Action<BattleSoldier> SoldierKilled;

    public event Action ConsumableValueChanged;

    public string Name
    {
        get { return SquadInfo.Name; }
    }

    /// <summary>
    /// The squad's info as the server holds it, which the wave's preparation changes.
    /// </summary>
    public SquadInfo SquadInfo { get; private set; }

    public Camp Camp { get; private set; }

    public int Health
    {
        get { return soldiers.Sum(soldier => soldier.Health); }
    }

    public int MaxHealth
    {
        get { return soldiers.Sum(soldier => soldier.MaxHealth); }
    }

    public List<BattleSoldier> Soldiers
    {
        get { return soldiers; }
    }

    public List<BattleSoldier> AliveSoldiers
    {
        get { return soldiers.Where(soldier => !soldier.IsDead).ToList(); }
    }

    public bool IsDefeated
    {
        get { return soldiers.All(soldier => soldier.IsDead); }
    }

    /// <summary>
    /// The soldier the air strike is aimed at; null while none is set.
    /// </summary>
    public SoldierIdentity AirStrikeTarget
    {
        get { return SquadInfo.AirStrike != null ? SquadInfo.AirStrike.Target : null; }
    }

    public BattlePreparationConsumableAction AirStrikeConsumableAction { get; private set; }

    public BattlePreparationConsumableAction HealingConsumableAction { get; private set; }

    public BattlePreparationConsumableAction ResurrectionConsumableAction { get; private set; }

    public BattlePreparationConsumableAction FriendHelpConsumableAction { get; private set; }

    /// <summary>
    /// Takes the squad as the server sent it for the next wave: its soldiers are built anew from
    /// their infos, as the enemies of a new wave may repeat the identities of the last one's. The
    /// consumables are those of the new squad.
    /// </summary>
    public void Update(SquadInfo newSquadInfo)
    {
        SquadInfo = newSquadInfo;
        AirStrikeConsumableAction = new AirStrikeConsumableActionFacade(newSquadInfo.AirStrikeAction, this, airStrikeRefillPrice);
        HealingConsumableAction = new BattlePreparationConsumableAction(newSquadInfo.HealingAction, healingRefillPrice);
        ResurrectionConsumableAction = new BattlePreparationConsumableAction(newSquadInfo.ResurrectionAction, resurrectionRefillPrice);
        FriendHelpConsumableAction = new BattlePreparationConsumableAction(newSquadInfo.FriendsSoldiersHelpAction, Money.Zero);
        foreach (BattleSoldier soldier in soldiers)
        {
            soldier.HealthChanged -= Soldier_HealthChanged;
        }

        soldiers.Clear();
        foreach (SoldierInfo info in newSquadInfo.Soldiers)
        {
            var soldier = new BattleSoldier(info);
            soldier.HealthChanged += Soldier_HealthChanged;
            soldiers.Add(soldier);
        }

        Raise(ConsumableValueChanged);
        OnHealthChanged();
    }

    /// <summary>
    /// Takes what the wave's preparation changed in the squad's info: the soldiers' health and
    /// life, the consumables' counts and the air strike's target.
    /// </summary>
    public void TakePreparation()
    {
        foreach (BattleSoldier soldier in soldiers)
        {
            SoldierInfo info = SquadInfo.GetSoldier(soldier.Identity);
            int health = info.IsDead ? 0 : info.Health;
            if (health != soldier.Health)
            {
                soldier.ChangeHealth(health - soldier.Health);
            }
        }

        Raise(ConsumableValueChanged);
    }

    private void Soldier_HealthChanged(BattleSoldier soldier)
    {
        OnHealthChanged();
        if (soldier.IsDead)
        {
            Action<BattleSoldier> handler = SoldierKilled;
            if (handler != null)
            {
                handler(soldier);
            }
        }
    }

    private void OnHealthChanged()
    {
        Action<IBattleSquad> handler = HealthChanged;
        if (handler != null)
        {
            handler(this);
        }
    }

    private static void Raise(Action handler)
    {
        if (handler != null)
        {
            handler();
        }
    }
}
