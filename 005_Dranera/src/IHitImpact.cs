using System;
using UnityEngine;

/// <summary>
/// Hit impact describes the physical nature of an impact from attacker to target.
/// </summary>
public interface IHitImpact
{
    /// <summary>
    /// ImpactFinished and VisualizationFinished are separate events because scheduled visuals can
    /// outlast the impact itself.
    /// </summary>
    bool IsHit { get; }

    /// <summary>
    /// Occurs when the impact finished.
    /// </summary>
    event Action ImpactFinished;

    /// <summary>
    /// Occurs when all the scheduled visualizations are finished and the impact itself is not active already.
    /// </summary>
    event Action VisualizationFinished;

    /// <summary>
    /// Applies impact on target.
    /// </summary>
    /// <param name="target">Target world position.</param>
    void Apply(Vector3 target);
}
