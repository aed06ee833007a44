/*
 * Holds a reward list together with a profile snapshot, and applies that snapshot to the player
 * only when Collect is called. On each read, RewardsSummary folds every reward into a fresh
 * PlayerReward through AddReward, so an empty list gives an empty summary.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

public sealed class PlayerRewards
{
  private readonly Player player;
  private readonly PlayerProfileData playerProfileData;

  public PlayerRewards(Player player, PlayerProfileData playerData, IEnumerable<PlayerReward> rewards)
  {
    Rewards = rewards;
    this.player = player;
    this.playerProfileData = playerData;
  }

  public PlayerReward RewardsSummary
  {
    get
    {
      var rewardSummary = new PlayerReward();
      foreach (var reward in Rewards)
      {
        rewardSummary.AddReward(reward);
      }
      return rewardSummary;
    }
  }

  public IEnumerable<PlayerReward> Rewards { get; private set; }

  public void Collect()
  {
    player.Update(playerProfileData);
  }
}
