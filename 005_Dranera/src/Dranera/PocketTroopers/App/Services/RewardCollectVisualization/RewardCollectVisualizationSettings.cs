using System.Collections.Generic;

namespace Dranera.PocketTroopers.App.Services.RewardCollectVisualization
{
    /// <summary>
    /// How the parts of a collected reward are shown.
    /// </summary>
    public class RewardCollectVisualizationSettings
    {
        public RewardCollectVisualizationSettings(List<RewardComponentFxVisualizationSettings> components)
        {
            Components = components;
        }

        public List<RewardComponentFxVisualizationSettings> Components { get; private set; }
    }
}
