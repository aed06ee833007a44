/// <summary>
/// The soldier is blinded until the effect is discarded.
/// </summary>
public class BlindnessEffect : VisualNegativeEffect
{
    public BlindnessEffect(BattleSoldierView actor)
        : base(actor)
    {
    }

    public override EffectType EffectType
    {
        get { return EffectType.Blindness; }
    }
}
