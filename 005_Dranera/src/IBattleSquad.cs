/*
 * Read-only view of one side in battle: name, camp, current and max health, living soldiers and
 * defeat state, plus health and kill events.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common.Simulation;

public interface IBattleSquad
{
    event Action<IBattleSquad> HealthChanged;

    event Action<BattleSoldier> SoldierKilled;

    string Name { get; }

    Camp Camp { get; }

    int Health { get; }

    int MaxHealth { get; }

    List<BattleSoldier> AliveSoldiers { get; }

    bool IsDefeated { get; }
}
