/*
 * Groups the four battle-preparation consumable actions (air strike, healing, resurrection, friend
 * help), with one argument-free change event.
 */
using System;

public interface IBattleSquadConsumableActions
{
    event Action ConsumableValueChanged;

    BattlePreparationConsumableAction AirStrikeConsumableAction { get; }

    BattlePreparationConsumableAction HealingConsumableAction { get; }

    BattlePreparationConsumableAction ResurrectionConsumableAction { get; }

    BattlePreparationConsumableAction FriendHelpConsumableAction { get; }
}
