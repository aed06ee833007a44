/// <summary>
/// The soldier resists damage until the effect is discarded. Applied is raised as soon as the effect
/// shows.
/// </summary>
public class ResistanceEffect : ContinuousEffect
{
    private VisualEffectObject effectObject;

    public ResistanceEffect(BattleSoldierView actor)
        : base(actor)
    {
    }

    public override EffectType EffectType
    {
        get { return EffectType.Resistance; }
    }

    public override void Apply()
    {
        base.Apply();
        Reset();
        effectObject.ShowFX();
        OnEffectApplied();
    }

    public override void Discard()
    {
        base.Discard();
        effectObject.HideFX();
        OnDiscardFinished();
    }

    public override void Reset()
    {
        effectObject = Actor.EffectObjectCache.GetVisualEffect(EffectType);
    }
}
