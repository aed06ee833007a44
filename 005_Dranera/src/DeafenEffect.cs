/// <summary>
/// The soldier is deafened until the effect is discarded.
/// </summary>
public class DeafenEffect : VisualNegativeEffect
{
    public DeafenEffect(BattleSoldierView actor)
        : base(actor)
    {
    }

    public override EffectType EffectType
    {
        get { return EffectType.Deafen; }
    }
}
