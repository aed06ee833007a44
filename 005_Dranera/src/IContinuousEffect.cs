/// <summary>
/// Contract for an ongoing effect that reports its EffectType and can be discarded.
/// </summary>
public interface IContinuousEffect
{
    EffectType EffectType
    {
        get;
    }

    void Discard();
}
