/*
 * Immutable event data for one air-strike rocket landing: its number, the total count (stored as
 * TotalHits) and where it hit the ground.
 */
using UnityEngine;

public class AirStrikeRocketHitTheGroundEventArgs
{
    public AirStrikeRocketHitTheGroundEventArgs(int totalRocketsCount, int currentNumber, Vector3 hitPosition)
    {
        this.TotalHits = totalRocketsCount;
        this.Number = currentNumber;
        this.HitPosition = hitPosition;
    }

    public int Number { get; private set; }

    public int TotalHits { get; private set; }

    public Vector3 HitPosition { get; private set; }
}
