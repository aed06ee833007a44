/// <summary>
/// The soldier is invisible until the effect is discarded. Applied is raised as soon as the effect
/// shows.
/// </summary>
public class InvisibilityEffect : ContinuousEffect
{
    private readonly BattleSoldierView soldier;

    private VisualEffectObject effectObject;

    public InvisibilityEffect(BattleSoldierView actor)
        : base(actor)
    {
        this.soldier = actor;
    }

    public override EffectType EffectType
    {
        get { return EffectType.Invisibility; }
    }

    public override void Apply()
    {
        base.Apply();
        Reset();
        soldier.StartInvisibility();
        effectObject.ShowFX();
        OnEffectApplied();
    }

    public override void Discard()
    {
        base.Discard();
        soldier.StopInvisibility();
        effectObject.HideFX();
        OnDiscardFinished();
    }

    public override void Reset()
    {
        effectObject = Actor.EffectObjectCache.GetVisualEffect(EffectType);
    }
}
