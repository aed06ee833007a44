/// <summary>
/// The soldier is poisoned until the effect is discarded.
/// </summary>
public class PoisonEffect : VisualNegativeEffect
{
    public PoisonEffect(BattleSoldierView actor)
        : base(actor)
    {
    }

    public override EffectType EffectType
    {
        get { return EffectType.Poison; }
    }
}
