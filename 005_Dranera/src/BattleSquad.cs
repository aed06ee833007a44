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

    private SquadInfo squadInfo;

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
        get { return squadInfo.Name; }
    }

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
        get { return squadInfo.AirStrike != null ? squadInfo.AirStrike.Target : null; }
    }

    public BattlePreparationConsumableAction AirStrikeConsumableAction { get; private set; }

    public BattlePreparationConsumableAction HealingConsumableAction { get; private set; }

    public BattlePreparationConsumableAction ResurrectionConsumableAction { get; private set; }

    public BattlePreparationConsumableAction FriendHelpConsumableAction { get; private set; }

    /// <summary>
    /// Takes the squad as the server sent it for the next wave. A soldier already in the squad
    /// keeps its object and takes the new health; a new one joins; one no longer sent leaves. The
    /// consumables are those of the new squad.
    /// </summary>
    public void Update(SquadInfo newSquadInfo)
    {
        squadInfo = newSquadInfo;
        AirStrikeConsumableAction = new BattlePreparationConsumableAction(newSquadInfo.AirStrikeAction, airStrikeRefillPrice);
        HealingConsumableAction = new BattlePreparationConsumableAction(newSquadInfo.HealingAction, healingRefillPrice);
        ResurrectionConsumableAction = new BattlePreparationConsumableAction(newSquadInfo.ResurrectionAction, resurrectionRefillPrice);
        FriendHelpConsumableAction = new BattlePreparationConsumableAction(newSquadInfo.FriendsSoldiersHelpAction, Money.Zero);
        var infos = newSquadInfo.Soldiers.ToList();

        foreach (BattleSoldier soldier in soldiers.Where(soldier => infos.All(info => !info.Identity.Equals(soldier.Identity))).ToList())
        {
            soldier.HealthChanged -= Soldier_HealthChanged;
            soldiers.Remove(soldier);
        }

        foreach (SoldierInfo info in infos)
        {
            BattleSoldier soldier = soldiers.FirstOrDefault(item => item.Identity.Equals(info.Identity));
            if (soldier == null)
            {
                soldier = new BattleSoldier(info);
                soldier.HealthChanged += Soldier_HealthChanged;
                soldiers.Add(soldier);
            }
            else
            {
                int health = info.IsDead ? 0 : info.Health;
                if (health != soldier.Health)
                {
                    soldier.ChangeHealth(health - soldier.Health);
                }
            }
        }

        Raise(ConsumableValueChanged);
        OnHealthChanged();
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
