using System;
using UnityEngine;

/// <summary>Base abstract class for all soldier's negative effects.</summary>
public abstract class NegativeEffect : Effect
{
    /// <summary>Negative effect constructor.</summary>
    protected NegativeEffect(BattleSoldierView actor): base(actor)
    {
        Actor = actor;
    }

    /// <summary>Event that is fired when negative effect was discard.</summary>
    public event Action DiscardFinished;

    protected BattleSoldierView Actor { get; private set; }
 
    public override void Apply()
    {
        base.Apply();

        // Only one effect of each EffectType is registered per soldier. Base.Apply still runs for
        // a duplicate, but the duplicate is not added to the actor's list.
        if (Actor.HasNegativeEffect(EffectType))
            return;

        Actor.AddNegativeEffect(this);
    }

    public virtual void Discard()
    {
        Logger.Log(string.Format("Discard negative effect {0}, attached to soldier {1}", 
            this.EffectType, Actor.Identity), "EFFECTS");
    }

    protected void OnDiscardFinished()
    {
        var handler = DiscardFinished;
        if (handler != null)
            handler();
    }
}
