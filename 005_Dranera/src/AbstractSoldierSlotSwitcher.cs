/*
 * Specialises the generic GameObjectsSwitcher to work with AbstractSoldierSlotView components.
 */
using UnityEngine;

public class AbstractSoldierSlotSwitcher : GameObjectsSwitcher<AbstractSoldierSlotView>
{}
