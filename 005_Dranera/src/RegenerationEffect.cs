/// <summary>
/// Shows a soldier being healed. Applied is raised as soon as the effect shows.
/// </summary>
public class RegenerationEffect : Effect
{
    private VisualEffectObject effectObject;

    public RegenerationEffect(BattleSoldierView actor)
        : base(actor)
    {
    }

    public override EffectType EffectType
    {
        get { return EffectType.Regeneration; }
    }

    public override void Apply()
    {
        base.Apply();
        Reset();
        effectObject.ShowFX();
        OnEffectApplied();
    }

    public override void Reset()
    {
        effectObject = Actor.EffectObjectCache.GetVisualEffect(EffectType);
    }
}
