using UnityEngine;

namespace Dranera.PocketTroopers.App.Services.RewardCollectVisualization
{
    /// <summary>
    /// How one part of a reward is shown flying to its counter: from where, which part and for how
    /// long.
    /// </summary>
    public class RewardComponentFxVisualizationSettings
    {
        public RewardComponentFxVisualizationSettings(Vector3 startPosition, PlayerRewardComponent component, float duration)
        {
            StartPosition = startPosition;
            Component = component;
            Duration = duration;
        }

        public Vector3 StartPosition { get; private set; }

        public PlayerRewardComponent Component { get; private set; }

        public float Duration { get; private set; }
    }
}
