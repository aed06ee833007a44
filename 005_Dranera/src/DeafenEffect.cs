/// <summary>
/// The soldier is deafened until the effect is discarded. Applied is raised as soon as the effect shows, also
/// for a soldier that already has it.
/// </summary>
public class DeafenEffect : NegativeEffect
{
    private VisualEffectObject effectObject;

    public DeafenEffect(BattleSoldierView actor)
        : base(actor)
    {
    }

    public override EffectType EffectType
    {
        get { return EffectType.Deafen; }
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
