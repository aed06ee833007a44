using System;

/// <summary>
/// Animation events of an attack: StartAttacking when the swing begins, Attacking when the blow
/// lands or the shot leaves the weapon.
/// </summary>
public interface IAttackEvents
{
    event Action StartAttacking;

    event Action Attacking;
}
