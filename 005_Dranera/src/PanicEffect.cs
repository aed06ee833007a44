/// <summary>
/// The soldier panics until the effect is discarded.
/// </summary>
public class PanicEffect : VisualNegativeEffect
{
    public PanicEffect(BattleSoldierView actor)
        : base(actor)
    {
    }

    public override EffectType EffectType
    {
        get { return EffectType.Panic; }
    }
}
