/*
 * Plays a battle on the grid in two alternating phases that share the
 * IsSoldiersArrangementInProgress flag. ArrangeSoldiers, started at Start and after every wave but
 * the last, walks the current battle's live soldiers to their cells; PlayBattle waits for that
 * flag to clear, snaps the soldiers into place, then turns each action log into a chained
 * ExecutingAction and waits frame by frame for it to finish. Damage and heals reach BattleSoldier
 * health through the soldier views, and every duration is divided by SpeedUpMultiplier.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.Unity.Actions;
using Dranera.Unity.Game;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Shows a battle. It arranges the squads of the current battle on the grid, then plays the action
/// logs of a simulation one after another, each as an action that runs over frames: soldiers move,
/// attack, take damage and heals (which reach the squads' health) and die. BattleFinished is
/// raised after the last log; after a wave that is not the last one the next squads are arranged.
/// </summary>
public class BattleVisualizer : Singleton<BattleVisualizer>
{
    private const float ARRANGEMENT_TIME = 1f;

    private const float CELL_MOVE_TIME = 0.4f;

    private const float HEAL_TIME = 0.5f;

    private const float DAMAGE_TIME = 0.5f;

    private const float PAUSE_BETWEEN_ACTIONS = 0.2f;

    /// <summary>
    /// Attackers come before defenders, so the alive list is ordered by camp.
    /// </summary>
    private static readonly Camp[] Camps = { Camp.Attacker, Camp.Defender };

    private float speedUpMultiplier = 1f;

    public event Action SoldiersArranged;

    public event Action BattleFinished;

    public bool IsSoldiersArrangementInProgress { get; private set; }

    /// <summary>
    /// Every animation and pause of the battle runs this many times faster.
    /// </summary>
    public float SpeedUpMultiplier
    {
        get
        {
            return speedUpMultiplier;
        }

        set
        {
            speedUpMultiplier = value;
            // Only views still on the grid as alive get the new speed; a view created later takes
            // it at creation in PlaceSoldiers.
            foreach (BattleSoldierView soldier in Grid.AliveSoldiers)
            {
                soldier.AnimationSpeed = value;
            }
        }
    }

    private static Grid Grid
    {
        get { return Singleton<Grid>.Instance; }
    }

    private static Battle CurrentBattle
    {
        // Null when there is no game or its current location is not a battle location; PlayBattle
        // then builds soldiers from the simulation itself.
        get
        {
            Game game = GameContext.Game;
            var location = game != null ? game.CurrentLocation as BattleLocation : null;
            return location != null ? location.Battle : null;
        }
    }

    /// <summary>
    /// Plays the simulation's action logs in order. Soldiers of the simulation that are not on the
    /// grid yet are placed first.
    /// </summary>
    public void StartBattle(SimulationInfo simulationInfo, bool isLastOrSingleBattle)
    {
        StartCoroutine(PlayBattle(simulationInfo, isLastOrSingleBattle));
    }

    protected void Start()
    {
        StartCoroutine(ArrangeSoldiers());
    }

    /// <summary>
    /// Waits one frame, so the presenters have subscribed to SoldiersArranged, then lets the
    /// soldiers of the current battle walk to their cells.
    /// </summary>
    private IEnumerator ArrangeSoldiers()
    {
        IsSoldiersArrangementInProgress = true;
        yield return null;

        Battle battle = CurrentBattle;
        if (battle != null)
        {
            PlaceSoldiers(GetAliveSoldiers(battle), true, true);
        }

        // The wait matches the walk of ARRANGEMENT_TIME, shortened by the speed multiplier: 1
        // second at 1x, 0.5 at 2x.
        yield return new WaitForSeconds(ARRANGEMENT_TIME / SpeedUpMultiplier);
        IsSoldiersArrangementInProgress = false;
        Raise(SoldiersArranged);
    }

    private IEnumerator PlayBattle(SimulationInfo simulationInfo, bool isLastOrSingleBattle)
    {
        // A battle started during arrangement waits, so its logs never play while soldiers are
        // still walking in.
        while (IsSoldiersArrangementInProgress)
        {
            yield return null;
        }

        Logger.Log(string.Format("Start battle visualization. Seed: {0}", simulationInfo.Seed), "BATTLE");
        Battle battle = CurrentBattle;
        if (battle != null)
        {
            // Removes views of soldiers no longer alive in the battle and snaps the rest onto
            // their cells.
            PlaceSoldiers(GetAliveSoldiers(battle), true, false);
        }
        else
        {
            // Without a battle, only simulation soldiers with no view at all, alive or dead, get
            // one; existing views are kept.
            var soldiers = simulationInfo.BattleInfo.Squads.SelectMany(squad => squad.Soldiers)
                .Where(info => Grid.GetAliveSoldier(info.Identity) == null && Grid.GetDeadSoldier(info.Identity) == null)
                .Select(info => new BattleSoldier(info));
            PlaceSoldiers(soldiers.ToList(), false, false);
        }

        foreach (ActionLog log in simulationInfo.ActionLogs)
        {
            ExecutingAction action = CreateAction(log);
            if (action == null)
            {
                continue;
            }

            bool isFinished = false;
            // The appended action sets the flag once the log's whole chain has run, and the loop
            // below polls it each frame.
            action.AddNextRange(new ExecutingAction[] { new FunctionalityAction(() => isFinished = true) });
            action.Execute();
            while (!isFinished)
            {
                yield return null;
            }

            yield return new WaitForSeconds(PAUSE_BETWEEN_ACTIONS / SpeedUpMultiplier);
        }

        Logger.Log("Battle visualization finished.", "BATTLE");
        Raise(BattleFinished);

        // After a wave that is not the last, the next wave's squads are walked in.
        if (!isLastOrSingleBattle)
        {
            StartCoroutine(ArrangeSoldiers());
        }
    }

    private static List<BattleSoldier> GetAliveSoldiers(Battle battle)
    {
        return Camps.SelectMany(camp => battle.GetSquad(camp).AliveSoldiers).ToList();
    }

    /// <summary>
    /// Puts each soldier on the grid, facing the enemy side: a soldier without a view gets one, a
    /// dead view of a soldier that lives again stands up. With walkIn every soldier walks to its
    /// cell, a new one from behind its side; otherwise each is put there at once. With
    /// removeOthers, views of soldiers not in the list leave.
    /// </summary>
    private void PlaceSoldiers(IList<BattleSoldier> soldiers, bool removeOthers, bool walkIn)
    {
        Grid grid = Grid;
        if (removeOthers)
        {
            var views = grid.GetComponentsInChildren<BattleSoldierView>(true);
            foreach (BattleSoldierView view in views.Where(view => !soldiers.Contains(view.Soldier)))
            {
                grid.DestroySoldier(view.Identity);
            }
        }

        foreach (BattleSoldier soldier in soldiers)
        {
            Vector3 cell = grid.GetCellPositionByCoords(soldier.Position);
            // An attacker faces the last column and a defender column 0; an attacker at (2, 3)
            // faces the cell at (DefaultArenaWidth - 1, 3).
            int enemySideX = soldier.Identity.Camp == Camp.Attacker
                ? Dranera.PocketTroopers.Common.Constants.DefaultArenaWidth - 1
                : 0;
            Vector3 enemySide = grid.GetCellPositionByCoords(new Position(enemySideX, soldier.Position.Y));
            Vector3 forward = (enemySide - cell).normalized;

            BattleSoldierView view = grid.GetAliveSoldier(soldier.Identity);
            if (view == null)
            {
                view = grid.GetDeadSoldier(soldier.Identity);
                // A dead view of this soldier is reused and stood up instead of building a second
                // view.
                bool isNew = view == null;
                if (isNew)
                {
                    view = SoldierAssembler.CreateBattleSoldier(soldier);
                    view.AnimationSpeed = SpeedUpMultiplier;
                }
                else
                {
                    view.Resurrect();
                }

                grid.AddSoldier(view);
                if (isNew && walkIn)
                {
                    // A new walking soldier starts two cells behind its own cell, away from the
                    // enemy, and walks forward.
                    view.transform.position = cell - forward * grid.CellSize * 2f;
                }
            }

            view.transform.rotation = Quaternion.LookRotation(forward);
            if (walkIn)
            {
                view.MoveTo(cell, ARRANGEMENT_TIME, () => { });
            }
            else
            {
                view.transform.position = cell;
            }
        }
    }

    /// <summary>
    /// Returns the action that shows the log, or null for a log that shows nothing.
    /// </summary>
    private ExecutingAction CreateAction(ActionLog log)
    {
        Grid grid = Grid;
        LogParameters parameters = log.Parameters;
        // The actor is looked up only among alive views, so logs of a dead or unknown actor mostly
        // yield no action.
        BattleSoldierView actor = log.SoldierId != null ? grid.GetAliveSoldier(log.SoldierId) : null;

        switch (log.ActionName)
        {
            case ActionName.Move:
                if (actor == null)
                {
                    return null;
                }

                var position = GetParameter<Position>(parameters, LogKey.Position);
                // Move time is CELL_MOVE_TIME per cell, at least one cell: 3 cells take 1.2
                // seconds, a zero-length move 0.4.
                float time = CELL_MOVE_TIME * Math.Max(1, position.GetDistanceTo(actor.Soldier.Position));
                return new MoveAction(log.SoldierId, grid, position, time, log.ActionName, false);

            case ActionName.BareHandsAttack:
            case ActionName.WeaponAttack:
            case ActionName.GrenadeAttack:
            case ActionName.SecondaryAttack:
            case ActionName.UnderBarrelHookAttack:
            case ActionName.UnderBarrelGrenadeAttack:
            case ActionName.AirStrike:
            case ActionName.GasAttack:
                // An attack log lacking damage or target shows nothing.
                if (actor == null || !parameters.Parameters.ContainsKey(LogKey.Damage) || !parameters.Parameters.ContainsKey(LogKey.Target))
                {
                    return null;
                }

                return CreateAttackAction(log, actor);

            case ActionName.Burning:
            case ActionName.Poison:
            case ActionName.Bleeding:
                if (!parameters.Parameters.ContainsKey(LogKey.DamageItem))
                {
                    return null;
                }

                var damageItem = GetParameter<DamageLogItem>(parameters, LogKey.DamageItem);
                // The damage lands at once, then the action waits DAMAGE_TIME before the next log.
                return CreateTimedAction(() => ApplyDamageItem(damageItem), DAMAGE_TIME);

            case ActionName.Regeneration:
            case ActionName.Heal:
            case ActionName.MassHeal:
                var healItems = new List<HealLogItem>();
                if (parameters.Parameters.ContainsKey(LogKey.HealItem))
                {
                    healItems.Add(GetParameter<HealLogItem>(parameters, LogKey.HealItem));
                }

                // Under the Heal key a Heal log holds a single HealLogItem, while Regeneration and
                // MassHeal logs hold a HealLog with a list of items.
                if (parameters.Parameters.ContainsKey(LogKey.Heal) && log.ActionName == ActionName.Heal)
                {
                    healItems.Add(GetParameter<HealLogItem>(parameters, LogKey.Heal));
                }
                else if (parameters.Parameters.ContainsKey(LogKey.Heal))
                {
                    healItems.AddRange(GetParameter<HealLog>(parameters, LogKey.Heal).Items);
                }

                return CreateTimedAction(() => healItems.ForEach(ApplyHealItem), HEAL_TIME);

            case ActionName.ParameterBonus:
                // Only health bonuses are shown; AddMaxHealth raises the maximum and the current
                // health by the same amount.
                if (actor == null || GetParameter<int>(parameters, LogKey.Parameter) != (int)BaseParameter.HealthPoints)
                {
                    return null;
                }

                int bonus = GetParameter<int>(parameters, LogKey.Amount);
                return new FunctionalityAction(() => actor.Soldier.AddMaxHealth(bonus));

            case ActionName.DiscardBurning:
                return CreateDiscardAction(actor, EffectType.Burning);
            case ActionName.DiscardDeafen:
                return CreateDiscardAction(actor, EffectType.Deafen);
            case ActionName.DiscardBleeding:
                return CreateDiscardAction(actor, EffectType.Bleeding);
            case ActionName.DiscardHolyFire:
                return CreateDiscardAction(actor, EffectType.HolyFire);
            case ActionName.DiscardInvisibility:
                // Invisibility is checked through HasEffect and GetEffect, not the view's negative
                // effect list.
                if (actor == null || !actor.HasEffect(EffectType.Invisibility))
                {
                    return null;
                }

                return new FunctionalityAction(() => actor.GetEffect(EffectType.Invisibility).Discard());

            case ActionName.WeaponChange:
            case ActionName.WeaponReveal:
                if (actor == null || !parameters.Parameters.ContainsKey(LogKey.Weapon))
                {
                    return null;
                }

                // The weapon is stored in the log as its integer value.
                var weapon = (WeaponName)GetParameter<int>(parameters, LogKey.Weapon);
                return new FunctionalityAction(() => actor.Soldier.Weapon = weapon);

            default:
                return null;
        }
    }

    /// <summary>
    /// A single blow at a neighbour is played as a close fight, a gas attack as a gas cloud, any
    /// other attack as a shot from the actor's cell.
    /// </summary>
    private ExecutingAction CreateAttackAction(ActionLog log, BattleSoldierView actor)
    {
        Grid grid = Grid;
        LogParameters parameters = log.Parameters;
        var damageLog = GetParameter<DamageLog>(parameters, LogKey.Damage);
        var targetId = GetParameter<SoldierIdentity>(parameters, LogKey.Target);
        BattleSoldierView victim = grid.GetAliveSoldier(targetId);
        if (victim == null)
        {
            return null;
        }

        // Without a weapon in the log, the actor's current weapon is used.
        WeaponName weapon = parameters.Parameters.ContainsKey(LogKey.Weapon)
            ? (WeaponName)GetParameter<int>(parameters, LogKey.Weapon)
            : actor.Soldier.Weapon;

        if (log.ActionName == ActionName.GasAttack)
        {
            return new GasAttackCompositeAction(log.SoldierId, grid, targetId, damageLog, log.ActionName);
        }

        List<DamageLogItem> items = damageLog.Items.ToList();
        bool isMeleeWeapon = weapon == WeaponName.Knife || weapon == WeaponName.Shocker;
        bool isFatal = items.Any(item => item.IsFatal);
        // A close fight needs bare hands or a knife or shocker, at most one damage item, a fatal
        // blow only with a melee weapon, and both positions in the log; a fatal bare-hands blow is
        // therefore played as a shot.
        bool isCloseFight = (log.ActionName == ActionName.BareHandsAttack || isMeleeWeapon)
            && items.Count <= 1
            && (!isFatal || isMeleeWeapon)
            && parameters.Parameters.ContainsKey(LogKey.TargetSrcPos)
            && parameters.Parameters.ContainsKey(LogKey.TargetPosition);
        if (isCloseFight)
        {
            var actorPosition = GetParameter<Position>(parameters, LogKey.TargetSrcPos);
            var victimPosition = GetParameter<Position>(parameters, LogKey.TargetPosition);
            return new InfightingAttackCompositeAction(log.SoldierId, grid, targetId, actorPosition, victimPosition, damageLog, log.ActionName, weapon);
        }

        return new ShootAction(log.SoldierId, grid, log.ActionName, victim, damageLog, weapon);
    }

    private ExecutingAction CreateTimedAction(Action function, float time)
    {
        // The function runs first, then the wait: HEAL_TIME of 0.5 becomes 0.25 seconds at 2x
        // speed.
        return new LinearMultyAction(new FunctionalityAction(function), new WaitForSecondsAction(this, time / SpeedUpMultiplier));
    }

    private static ExecutingAction CreateDiscardAction(BattleSoldierView actor, EffectType effectType)
    {
        // Discarding an effect the actor does not carry shows nothing.
        if (actor == null || !actor.HasNegativeEffect(effectType))
        {
            return null;
        }

        return new FunctionalityAction(() => actor.DiscardNegativeEffect(effectType));
    }

    private static void ApplyDamageItem(DamageLogItem damageItem)
    {
        BattleSoldierView victim = Grid.GetAliveSoldier(damageItem.SoldierId);
        if (victim == null)
        {
            return;
        }

        BattleHintHelper.ShowDamageHint(victim.transform, damageItem);
        victim.ApplyDamage(damageItem.Amount);
        // A mortal item first takes the view off the grid's alive soldiers, so later logs no
        // longer find it, then plays the fall.
        if (damageItem.IsMortal)
        {
            Grid.RemoveSoldier(victim.Identity);
            victim.SufferingDeath(WeaponName.None, damageItem.IsCritical);
        }
    }

    private static void ApplyHealItem(HealLogItem healItem)
    {
        BattleSoldierView soldier = Grid.GetAliveSoldier(healItem.SoldierId);
        if (soldier == null)
        {
            return;
        }

        soldier.Heal(healItem.Amount);
        // After the health rises, a regeneration effect is applied to the healed view.
        new RegenerationEffect(soldier).Apply();
    }

    /// <summary>
    /// A log read from JSON holds objects as JSON tokens; they are read with the client's
    /// serializer settings. A log made in memory holds the objects themselves.
    /// </summary>
    private static T GetParameter<T>(LogParameters parameters, LogKey key)
    {
        object value = parameters.GetParameter(key);
        var token = value as JToken;
        if (token != null)
        {
            // A new serializer with the client's settings is built on every JSON read.
            return token.ToObject<T>(JsonSerializer.Create(new JSONSerializer().Settings));
        }

        // A parameter stored in memory must already be of type T, or the cast throws.
        return (T)value;
    }

    private static void Raise(Action handler)
    {
        if (handler != null)
        {
            handler();
        }
    }
}
