using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Plays a soldier's attack animations and raises their animation events. An attack raises
/// StartAttacking at once, Attacking when the blow lands and AttackFinished at its end; Speed
/// shortens the animation.
/// </summary>
public class MecanimAnimLibrary : MonoBehaviour, IAttackEvents
{
    private const float ATTACK_HIT_TIME = 0.4f;

    private const float ATTACK_DURATION = 0.8f;

    private const float FATAL_ATTACK_HIT_TIME = 0.8f;

    private const float FATAL_ATTACK_DURATION = 1.6f;

    public event Action StartAttacking;

    public event Action Attacking;

    public event Action AttackFinished;

    private bool isSteady;

    public float Speed { get; set; } = 1f;

    /// <summary>
    /// Puts the soldier in the ready stance it keeps between attacks.
    /// </summary>
    public void StartSteady()
    {
        isSteady = true;
    }

    public void Attack()
    {
        StartCoroutine(PlayAttack(ATTACK_HIT_TIME, ATTACK_DURATION));
    }

    public void FatalAttack()
    {
        StartCoroutine(PlayAttack(FATAL_ATTACK_HIT_TIME, FATAL_ATTACK_DURATION));
    }

    private IEnumerator PlayAttack(float hitTime, float duration)
    {
        Raise(StartAttacking);
        yield return new WaitForSeconds(hitTime / Speed);
        Raise(Attacking);
        yield return new WaitForSeconds((duration - hitTime) / Speed);
        Raise(AttackFinished);
    }

    private static void Raise(Action handler)
    {
        if (handler != null)
        {
            handler();
        }
    }
}
