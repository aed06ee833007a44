/// <summary>
/// The soldier burns in holy fire until the effect is discarded.
/// </summary>
public class HolyFireEffect : VisualNegativeEffect
{
    public HolyFireEffect(BattleSoldierView actor)
        : base(actor)
    {
    }

    public override EffectType EffectType
    {
        get { return EffectType.HolyFire; }
    }
}
