/*
 * Contract for a bullet impact applied at a world point, which reports a hit and raises events
 * when the impact and its visualization end.
 */
using System;

public interface IBulletImpact
{
    event Action ImpactFinished;

    event Action VisualizationFinished;

    bool IsHit
    {
        get;
    }

    void Apply(UnityEngine.Vector3 target);
}
