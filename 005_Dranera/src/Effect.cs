using UnityEngine;

/// <summary>
/// Describes behaviour of any effect used in battle.
/// </summary>
public abstract class Effect
{
    public event System.Action<Effect> Applied;

    protected AnimatedSoldier Actor
    {
        get;
        private set;
    }

    protected SoldierAvatar SoldierAvatar
    {
        get { return Actor.Avatar; }
    }

    public abstract EffectType EffectType
    {
        get;
    }

    protected Effect(AnimatedSoldier actor)
    {
        Actor = actor;        
    }

    /// <summary>
    /// Applies visual effect on actor.
    /// Actor plays all related animations.
    /// </summary>
    public virtual void Apply()
    {
        Logger.Log(string.Format("Apply effect {0} to soldier {1}", EffectType, Actor.Avatar.SoldierClass), "EFFECTS", 2);
    }

    public abstract void Reset();

    /// <summary>
    /// Subclasses raise this themselves. The base Apply only logs.
    /// </summary>
    protected void OnEffectApplied()
    {
        System.Action<Effect> handler = Applied;
        if (handler != null)
        {
            handler.Invoke(this);
        }        
    }
}
