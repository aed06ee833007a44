/// <summary>
/// The soldier panics until the effect is discarded. Applied is raised as soon as the effect shows, also
/// for a soldier that already has it.
/// </summary>
public class PanicEffect : NegativeEffect
{
    private VisualEffectObject effectObject;

    public PanicEffect(BattleSoldierView actor)
        : base(actor)
    {
    }

    public override EffectType EffectType
    {
        get { return EffectType.Panic; }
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
