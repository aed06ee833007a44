/// <summary>
/// How much of the engine's log a reporter lets through: Micro everything, Minimal all but plain
/// logs, Off only errors, None nothing.
/// </summary>
public enum DebugLevel
{
    Micro,
    Minimal,
    Off,
    None
}
