/*
 * Logs player rank achievements and opens the achievements view, with an availability flag.
 */
using Dranera.PocketTroopers.Common;

public interface IAchievementsLogger
{
    bool IsLoggerAvailable { get; }

    void LogPlayerRankAchievement(PlayerRank playerRank);

    void ShowAchievements();
}
