/*
 * Daily boss lookups per opponent id: all mission ids, the id for one stage, and the stage count,
 * plus the rating needed to unlock the next stage.
 */
using System.Collections.Generic;

public interface IPVEConfiguration
{
    IEnumerable<string> GetDailyBossMissionIds(string dailyBossOpponentId);

    string GetDailyBossMissionId(string dailyBossOpponentId, int stageIndex);

    int GetRequiredDailyBossRatingToUnlockNextStage();
    int GetDailyBossStagesCount(string dailyBossOpponentId);
}
