/*
 * Event payload carrying a player profile and a sequence of rewards. Both are set only in the
 * constructor, and the sequence reference is stored as given.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

public sealed class ChestAcquiredEventArgs : EventArgs
{
  public ChestAcquiredEventArgs(PlayerProfileData player, IEnumerable<PlayerReward> rewards)
  {
    PlayerProfileData = player;
    Rewards = rewards;
  }

  public PlayerProfileData PlayerProfileData { get; private set; }

  public IEnumerable<PlayerReward> Rewards { get; private set; }
}
