/// <summary>
/// The attacker is in a battle frenzy until the effect is discarded. Applied is raised as soon as the effect
/// shows.
/// </summary>
public class AfghanSyndromeEffect : ContinuousEffect
{
    private VisualEffectObject effectObject;

    public AfghanSyndromeEffect(BattleSoldierView actor)
        : base(actor)
    {
    }

    public override EffectType EffectType
    {
        get { return EffectType.AfghanSyndrome; }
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
