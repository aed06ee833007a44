/// <summary>
/// The soldier is weakened until the effect is discarded.
/// </summary>
public class WeaknessEffect : VisualNegativeEffect
{
    public WeaknessEffect(BattleSoldierView actor)
        : base(actor)
    {
    }

    public override EffectType EffectType
    {
        get { return EffectType.Weakness; }
    }
}
