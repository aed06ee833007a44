/*
 * Event payload with the same shape as ChestAcquiredEventArgs: a player profile and a reward
 * sequence. Both are assigned once in the constructor and are read-only afterwards.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

public sealed class ChestOperationEventArgs : EventArgs
{
  public ChestOperationEventArgs(PlayerProfileData player, IEnumerable<PlayerReward> rewards)
  {
    Rewards = rewards;
    PlayerProfileData = player;
  }

  public PlayerProfileData PlayerProfileData { get; private set; }

  public IEnumerable<PlayerReward> Rewards { get; private set; }
}
