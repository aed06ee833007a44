using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A soldier model that plays animations and carries effects. Attacking is raised when an attack
/// lands, AnimationFinished when an attack animation ends. Missing avatar or animation parts are
/// added on first use, so a blank model still plays.
/// </summary>
public class AnimatedSoldier : MonoBehaviour
{
    private readonly Dictionary<EffectType, ContinuousEffect> effects = new Dictionary<EffectType, ContinuousEffect>();

    private SoldierAvatar avatar;

    private MecanimAnimLibrary animLibrary;

    private EffectObjectCache effectObjectCache;

    public event Action<AnimatedSoldier> AnimationFinished;

    public event Action<AnimatedSoldier> Attacking;

    /// <summary>
    /// Divides every animation time; the battle sets it to its speed-up multiplier.
    /// </summary>
    public float AnimationSpeed { get; set; } = 1f;

    public SoldierAvatar Avatar
    {
        get
        {
            if (avatar == null)
            {
                avatar = GetComponentInChildren<SoldierAvatar>();
                if (avatar == null)
                {
                    avatar = gameObject.AddComponent<SoldierAvatar>();
                }
            }

            return avatar;
        }
    }

    public EffectObjectCache EffectObjectCache
    {
        get
        {
            if (effectObjectCache == null)
            {
                effectObjectCache = new EffectObjectCache(transform);
            }

            return effectObjectCache;
        }
    }

    protected MecanimAnimLibrary AnimLibrary
    {
        get
        {
            if (animLibrary == null)
            {
                animLibrary = GetComponentInChildren<MecanimAnimLibrary>();
                if (animLibrary == null)
                {
                    animLibrary = gameObject.AddComponent<MecanimAnimLibrary>();
                }

                animLibrary.Attacking += AnimLibrary_Attacking;
                animLibrary.AttackFinished += AnimLibrary_AttackFinished;
            }

            animLibrary.Speed = AnimationSpeed;
            return animLibrary;
        }
    }

    public void AddEffect(ContinuousEffect effect)
    {
        effects[effect.EffectType] = effect;
    }

    public bool HasEffect(EffectType effectType)
    {
        return effects.ContainsKey(effectType);
    }

    public ContinuousEffect GetEffect(EffectType effectType)
    {
        return effects[effectType];
    }

    public void RemoveEffect(EffectType effectType)
    {
        effects.Remove(effectType);
    }

    /// <summary>
    /// Waits the animation time, then raises AnimationFinished.
    /// </summary>
    protected IEnumerator PlayAnimation(float duration)
    {
        yield return new WaitForSeconds(duration / AnimationSpeed);
        OnAnimationFinished();
    }

    protected void OnAnimationFinished()
    {
        Action<AnimatedSoldier> handler = AnimationFinished;
        if (handler != null)
        {
            handler(this);
        }
    }

    private void AnimLibrary_Attacking()
    {
        Action<AnimatedSoldier> handler = Attacking;
        if (handler != null)
        {
            handler(this);
        }
    }

    private void AnimLibrary_AttackFinished()
    {
        OnAnimationFinished();
    }
}
