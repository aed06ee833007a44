/// <summary>
/// The attacker is in a battle frenzy until the effect is discarded. Applied is raised as soon as the effect
/// shows.
/// </summary>
public class AfghanSyndromeEffect : VisualNegativeEffect
{
    public AfghanSyndromeEffect(BattleSoldierView actor)
        : base(actor)
    {
    }

    public override EffectType EffectType
    {
        get { return EffectType.AfghanSyndrome; }
    }
}
