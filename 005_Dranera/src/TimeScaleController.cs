/// <summary>
/// How fast battles are played: 1 is normal speed.
/// </summary>
public class TimeScaleController : PersistentGenericSingleton<TimeScaleController>
{
    private float speedUpMultiplier = 1f;

    public float SpeedUpMultiplier
    {
        get { return speedUpMultiplier; }
        set { speedUpMultiplier = value; }
    }

    public void ResetSpeedUpMultiplier()
    {
        speedUpMultiplier = 1f;
    }
}
