/// <summary>
/// The soldier is on fire until the effect is discarded.
/// </summary>
public class BurningEffect : VisualNegativeEffect
{
    public BurningEffect(BattleSoldierView actor)
        : base(actor)
    {
    }

    public override EffectType EffectType
    {
        get { return EffectType.Burning; }
    }
}
