using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// Represents the behaviour of continuous effects applied to the soldiers.
/// </summary>
public abstract class ContinuousEffect : Effect
{
    public event System.Action DiscardFinished;

    protected ContinuousEffect(BattleSoldierView actor) : base(actor)
    {        
    }

    /// <summary>
    /// Applies visual effect on actor.
    /// Actor plays all related animations.
    /// </summary>
    public override void Apply()
    {
        base.Apply();

        // An existing effect of the same type is discarded before this one is added, so two of the
        // same type never coexist.
        if (Actor.HasEffect(EffectType))
        {
            ContinuousEffect effect = Actor.GetEffect(EffectType);
            effect.Discard();
        }

        Actor.AddEffect(this);
    }

    /// <summary>
    /// Discards visual effect on actor.
    /// Actor plays all related animations.
    /// </summary>
    public virtual void Discard()
    {
        Logger.Log(string.Format("Discard continuous effect {0}, attached to soldier {1}", EffectType, Actor.Avatar.SoldierClass), "EFFECTS", 2);

        Actor.RemoveEffect(EffectType);        
    }

    /// <summary>
    /// Subclasses call this when their discard visuals end. Discard itself does not raise the
    /// event.
    /// </summary>
    protected void OnDiscardFinished()
    {
        System.Action handler = DiscardFinished;
        if (handler != null)
        {
            handler.Invoke();            
        }
    }
}
