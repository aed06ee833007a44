/*
 * Visual effect played on the acting soldier's chest. Apply takes a cached visual object and
 * attaches it to the chest bone, then starts the FX. Only when the FX reports that it has started
 * does the effect signal that it was applied.
 */
using System;
using UnityEngine;

public class FartEffect : Effect
{
    private VisualEffectObject effectObject;

    public FartEffect(BattleSoldierView soldier) 
        : base(soldier)
    {
    }

    public override EffectType EffectType
    {
        get
        {
            return EffectType.Fart;
        }
    }

    public override void Apply()
    {
        base.Apply();
        this.effectObject = this.Actor.EffectObjectCache.GetVisualEffect(this.EffectType);
        // Reset must come after the cached object is fetched, because it moves that object.
        this.Reset();
        this.effectObject.FXStarted += this.EffectObject_FXStarted;
        this.effectObject.ShowFX(0.6f);
    }
    
    private void EffectObject_FXStarted()
    {
        // Unsubscribes first, so a reused cached object cannot signal this effect twice.
        this.effectObject.FXStarted -= this.EffectObject_FXStarted;
        this.OnEffectApplied();
    }

    public override void Reset()
    {
        this.effectObject.transform.parent = this.SoldierAvatar.chestBone;
        this.effectObject.transform.localPosition = Vector3.zero;
        this.effectObject.transform.localRotation = Quaternion.identity;
    }
}
