/*
 * Wraps a profile snapshot and a reward list in a PlayerRewards bound to the player given at
 * construction, then raises RewardReceived with it. Nothing is applied to the player here; that
 * happens only when a subscriber calls PlayerRewards.Collect.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

public sealed class ChestRewards
{
  private readonly Player player;

  public ChestRewards(Player player)
  {
    this.player = player;
  }

  public event Action<PlayerRewards> RewardReceived;

  public void AddRewards(PlayerProfileData playerData, IEnumerable<PlayerReward> rewards)
  {
    var reward = new PlayerRewards(player, playerData, rewards);
    OnRewardReceived(reward);
  }

  private void OnRewardReceived(PlayerRewards reward)
  {
    var handler = RewardReceived;
    if (handler != null)
    {
      handler(reward);
    }
  }
}
