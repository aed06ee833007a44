/// <summary>
/// A negative effect shown by its visual effect object while it lasts: shown when applied (also for a
/// soldier that already has it, with Applied raised at once) and hidden when discarded.
/// </summary>
public abstract class VisualNegativeEffect : NegativeEffect
{
    private VisualEffectObject effectObject;

    protected VisualNegativeEffect(BattleSoldierView actor)
        : base(actor)
    {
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
