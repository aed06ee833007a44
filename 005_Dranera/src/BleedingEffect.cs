/// <summary>
/// The soldier bleeds until the effect is discarded.
/// </summary>
public class BleedingEffect : VisualNegativeEffect
{
    public BleedingEffect(BattleSoldierView actor)
        : base(actor)
    {
    }

    public override EffectType EffectType
    {
        get { return EffectType.Bleeding; }
    }
}
