using System;
using System.Collections;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common.Simulation;
using UnityEngine;

/// <summary>
/// A soldier on the battle field. It shows what the battle log says happens to its soldier:
/// moves, attacks, hits, death, and the negative effects it suffers. Damage and heals go to the
/// BattleSoldier it shows.
/// </summary>
public class BattleSoldierView : AnimatedSoldier
{
    private const float GAS_ATTACK_DURATION = 1.2f;

    private const float DEATH_DURATION = 0.6f;

    private const float FATAL_BLOW_TIME = 0.8f;

    private readonly List<NegativeEffect> negativeEffects = new List<NegativeEffect>();

    public BattleSoldier Soldier { get; private set; }

    public SoldierIdentity Identity
    {
        get { return Soldier.Identity; }
    }

    /// <summary>
    /// True from the death animation until the soldier is resurrected.
    /// </summary>
    public bool IsDead { get; private set; }

    public bool IsInvisible { get; private set; }

    public void Initialize(BattleSoldier soldier)
    {
        Soldier = soldier;
        name = soldier.Identity.ToString();
    }

    public void ApplyDamage(int amount)
    {
        Soldier.ChangeHealth(-amount);
    }

    public void Heal(int amount)
    {
        Soldier.ChangeHealth(amount);
    }

    public void StartAttack()
    {
        AnimLibrary.Attack();
    }

    public void FatalAttack(WeaponName weapon)
    {
        AnimLibrary.FatalAttack();
    }

    public void GasAttack()
    {
        StartCoroutine(PlayAnimation(GAS_ATTACK_DURATION));
    }

    public void Suffer(WeaponName weapon, bool isCritical)
    {
        Logger.Log(string.Format("Soldier {0} is hit by {1}{2}", Identity, weapon, isCritical ? " (critical)" : string.Empty), "ACTIONS_EXECUTION", 2);
    }

    /// <summary>
    /// The fatal blow kills: the soldier falls once the blow has landed.
    /// </summary>
    public void SufferFromFatalAttack(WeaponName weapon)
    {
        IsDead = true;
        StartCoroutine(FallAfter(FATAL_BLOW_TIME));
    }

    /// <summary>
    /// Plays the fall; the soldier lies on its back until it is resurrected.
    /// </summary>
    public void SufferingDeath(WeaponName weapon, bool isCritical)
    {
        IsDead = true;
        StartCoroutine(FallAfter(0f));
    }

    public void Resurrect()
    {
        IsDead = false;
        Vector3 forward = transform.forward;
        forward.y = 0f;
        transform.rotation = Quaternion.LookRotation(forward.sqrMagnitude > 0f ? forward : new Vector3(0f, 0f, 1f));
    }

    public void StartInvisibility()
    {
        IsInvisible = true;
    }

    public void StopInvisibility()
    {
        IsInvisible = false;
    }

    /// <summary>
    /// Turns round the vertical axis to face the position within the given time.
    /// </summary>
    public void LookAt(Vector3 position, float time)
    {
        Vector3 direction = position - transform.position;
        direction.y = 0f;
        if (direction.sqrMagnitude > 0f)
        {
            StartCoroutine(Rotate(Quaternion.LookRotation(direction), time));
        }
    }

    /// <summary>
    /// Walks to the position within the given time (0 puts it there at once), then calls finished.
    /// </summary>
    public void MoveTo(Vector3 position, float time, Action finished)
    {
        StartCoroutine(Move(position, time, finished));
    }

    public void AddNegativeEffect(NegativeEffect effect)
    {
        negativeEffects.Add(effect);
    }

    public bool HasNegativeEffect(EffectType effectType)
    {
        return negativeEffects.Exists(effect => effect.EffectType == effectType);
    }

    public void DiscardNegativeEffect(EffectType effectType)
    {
        NegativeEffect negativeEffect = negativeEffects.Find(effect => effect.EffectType == effectType);
        if (negativeEffect != null)
        {
            negativeEffects.Remove(negativeEffect);
            negativeEffect.Discard();
        }
    }

    public void DiscardAllNegativeEffects()
    {
        foreach (NegativeEffect effect in negativeEffects.ToArray())
        {
            effect.Discard();
        }

        negativeEffects.Clear();
    }

    /// <summary>
    /// A tap on the soldier (the UI camera sends OnClick to what the finger touched) picks it.
    /// </summary>
    private void OnClick()
    {
        Singleton<SoldierSelector>.Instance.Select(Soldier);
    }

    private IEnumerator FallAfter(float delay)
    {
        yield return new WaitForSeconds(delay / AnimationSpeed);
        Quaternion lyingRotation = transform.rotation * Quaternion.Euler(-90f, 0f, 0f);
        yield return StartCoroutine(Rotate(lyingRotation, DEATH_DURATION));
    }

    private IEnumerator Rotate(Quaternion targetRotation, float time)
    {
        Quaternion startRotation = transform.rotation;
        float duration = time / AnimationSpeed;
        for (float elapsed = 0f; elapsed < duration; elapsed += Time.deltaTime)
        {
            transform.rotation = Quaternion.Slerp(startRotation, targetRotation, elapsed / duration);
            yield return null;
        }

        transform.rotation = targetRotation;
    }

    private IEnumerator Move(Vector3 position, float time, Action finished)
    {
        Vector3 startPosition = transform.position;
        float duration = time / AnimationSpeed;
        for (float elapsed = 0f; elapsed < duration; elapsed += Time.deltaTime)
        {
            transform.position = Vector3.Lerp(startPosition, position, elapsed / duration);
            yield return null;
        }

        transform.position = position;
        finished();
    }
}
