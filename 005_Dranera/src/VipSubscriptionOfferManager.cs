/*
 * Decides whether to show a VIP subscription offer. IsNeedOfferVip requires all four conditions:
 * no active subscription, at least 24 hours since the last offer, a win in the most recently
 * received PvP battle log, and a game rating of at least 20. The last offer time is kept per
 * player in PlayerPrefs as UTC ticks and is written only by UpdateLastOfferDate.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Dranera.PocketTroopers.Common;

using UnityEngine;

public sealed class VipSubscriptionOfferManager
{
  private const int MIN_RATING_FOR_OFFER = 20;
  private static readonly TimeSpan IntervalBetweenVipOffers = TimeSpan.FromHours(24);

  private bool isJustBattleWon;
  private Player player;

  public VipSubscriptionOfferManager(Player player, IEnumerable<IBattleLauncher> pvpBattleLaunchers)
  {
    this.player = player;

    foreach (var pvpBattleLauncher in pvpBattleLaunchers)
    {
      pvpBattleLauncher.BattleLogReceived += PvPBattleLauncher_BattleLogReceived;
    }
  }

  public bool IsNeedOfferVip
  {
    get { return !player.VipSubscription.IsActive && IsOfferedLongAgo && isJustBattleWon && IsEnoughRating; }
  }

  public void UpdateLastOfferDate()
  {
    LastOfferDate = ServerTime.UtcNow;
  }

  private string LastVipOfferDatePrefsKey
  {
    get { return string.Format("LastVIPOfferDate_{0}", player.Id); }
  }

  private bool IsEnoughRating
  {
    get { return player.GameRating >= MIN_RATING_FOR_OFFER; }
  }

  private bool IsOfferedLongAgo
  {
    get
    {
      TimeSpan timeSpan = ServerTime.UtcNow - LastOfferDate;
      return timeSpan >= IntervalBetweenVipOffers;
    }
  }

  private DateTime LastOfferDate
  {
    get
    {
      // Previous value.
      if (PlayerPrefs.HasKey(LastVipOfferDatePrefsKey))
      {
        string lastDateAsString = PlayerPrefs.GetString(LastVipOfferDatePrefsKey);

        long lastResetTimestamp;
        // A missing or unparsable value falls back to exactly 24 hours before now, which makes
        // IsOfferedLongAgo true.
        if (long.TryParse(lastDateAsString, out lastResetTimestamp))
        {
          return new DateTime(lastResetTimestamp, DateTimeKind.Utc);
        }
      }

      // By default show VIP offer.
      return ServerTime.UtcNow - IntervalBetweenVipOffers;
    }

    set
    {
      // Ticks are written with the invariant culture, so the getter's long.TryParse reads back the
      // same value and rebuilds the DateTime as UTC.
      string lastDateAsString = value.Ticks.ToString(CultureInfo.InvariantCulture);
      PlayerPrefs.SetString(LastVipOfferDatePrefsKey, lastDateAsString);
    }
  }

  private void PvPBattleLauncher_BattleLogReceived(BattleLogReceivedEventArgs e)
  {
    BattleData battleData = e.BattleData;
    // Each received log overwrites the flag, so a later loss clears an earlier win.
    isJustBattleWon = battleData.BattleResult == BattleResult.Win; // Consider the battle was won if our team won.
  }
}
