/*
 * Fills one leaderboard row's labels and rank icon from a player's stats and keeps the stats for
 * subclasses that override Initialize.
 */
using System.Globalization;
using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// One row of a leaderboard: the player's place, army name, rank and rating.
/// </summary>
public class LeaderView : UIAlternantBackItemView
{
    [SerializeField]
    protected UILabel positionLabel;

    [SerializeField]
    protected UILabel armyNameLabel;

    [SerializeField]
    protected UILabel ratingLabel;

    [SerializeField]
    protected UISprite rankIcon;

    protected PlayerStats playerStats;

    public virtual void Initialize(PlayerStats stats)
    {
        playerStats = stats;

        // Rows alternate their background by the parity of the place: place 3 is odd, place 4 is
        // even.
        IsEven = stats.Position % 2 == 0;
        positionLabel.text = stats.Position.ToString(CultureInfo.InvariantCulture);
        armyNameLabel.text = stats.PlayerName;
        ratingLabel.text = stats.GameRating.ToString(CultureInfo.InvariantCulture);
        // The sprite name is the rank enum's name worked out from the rating, so each rank needs a
        // sprite of that name.
        rankIcon.spriteName = new GameConfigProvider().GetPlayerRank(stats.GameRating).ToString();
    }
}
