/// <summary>
/// The soldier has lost its protection until the effect is discarded.
/// </summary>
public class DefenselessEffect : VisualNegativeEffect
{
    public DefenselessEffect(BattleSoldierView actor)
        : base(actor)
    {
    }

    public override EffectType EffectType
    {
        get { return EffectType.Defenseless; }
    }
}
