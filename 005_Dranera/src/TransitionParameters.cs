/// <summary>
/// Immutable pairing of a duration and an Easing, both set only by the constructor.
/// </summary>
public sealed class TransitionParameters
{
    public TransitionParameters(float duration, Easing easing)
    {
        Duration = duration;
        Easing = easing;
    }

    public float Duration { get; private set; }

    public Easing Easing { get; private set; }
}
