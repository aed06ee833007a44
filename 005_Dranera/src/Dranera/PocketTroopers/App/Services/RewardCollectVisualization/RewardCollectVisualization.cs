using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers.App.Services.RewardCollectVisualization
{
    /// <summary>
    /// Shows the parts of a collected reward flying from their start positions to their counters;
    /// each flight is written to the log.
    /// </summary>
    public class RewardCollectVisualization : LazyPersistentSingleton<RewardCollectVisualization>
    {
        public void VisualizeCollect(PlayerReward reward, RewardCollectVisualizationSettings settings)
        {
            foreach (RewardComponentFxVisualizationSettings component in settings.Components)
            {
                Logger.Log(
                    string.Format("{0} {1} collected at {2}", GetAmount(reward, component.Component), component.Component, component.StartPosition),
                    "UI");
            }
        }

        private static int GetAmount(PlayerReward reward, PlayerRewardComponent component)
        {
            switch (component)
            {
                case PlayerRewardComponent.Cash:
                    return reward.Money != null ? reward.Money.Virtual : 0;
                case PlayerRewardComponent.SkillPoints:
                    return reward.SkillPoints;
                default:
                    return reward.SoldierXP;
            }
        }
    }
}
