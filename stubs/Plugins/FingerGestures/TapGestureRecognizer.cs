// Stand-in for the FingerGestures plugin: a tap recognizer holding its settings.
public class TapGestureRecognizer
{
    public int RequiredTaps = 1;

    public bool RaiseEventOnEachTap;

    public float MoveTolerance;

    public float MaxDuration;

    public float MaxDelayBetweenTaps;
}
