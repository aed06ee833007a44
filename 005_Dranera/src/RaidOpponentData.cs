using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

/// <summary>
/// An opponent offered for a raid: its army, the reward the player could win and the time left
/// before it can be rerolled. IsAvailable turns false once the opponent is found shielded.
/// </summary>
public class RaidOpponentData
{
    public string Id { get; set; }

    public string Name { get; set; }

    public List<SoldierData> Soldiers { get; set; }

    public PlayerReward PossibleReward { get; set; }

    public TimeSpan RerollRemainingTime { get; set; }

    public bool IsAvailable { get; set; }
}
