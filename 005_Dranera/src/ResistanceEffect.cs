/// <summary>
/// The soldier resists damage until the effect is discarded. Applied is raised as soon as the effect
/// shows.
/// </summary>
public class ResistanceEffect : VisualNegativeEffect
{
    public ResistanceEffect(BattleSoldierView actor)
        : base(actor)
    {
    }

    public override EffectType EffectType
    {
        get { return EffectType.Resistance; }
    }
}
