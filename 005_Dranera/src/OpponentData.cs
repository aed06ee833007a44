using System;

/// <summary>
/// An opponent the player can attack, as the opponent selection screens show it.
/// </summary>
public class OpponentData
{
    public OpponentData(RaidOpponentData raidOpponentData)
    {
        RaidOpponentData = raidOpponentData;
    }

    public RaidOpponentData RaidOpponentData { get; private set; }

    public bool IsAvailable
    {
        get { return RaidOpponentData.IsAvailable; }
    }

    public bool CanReroll
    {
        get { return RaidOpponentData.RerollRemainingTime <= TimeSpan.Zero; }
    }
}
