using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

/// <summary>
/// How a battle ended for the player: the result, the reward and the player's soldiers after it.
/// </summary>
public class BattleResultData
{
    public BattleResultData(BattleResult playerBattleResult, PlayerReward reward, List<SoldierBattleResultData> playerSoldiersStateAfterBattle)
    {
        PlayerBattleResult = playerBattleResult;
        Reward = reward;
        PlayerSoldiersStateAfterBattle = playerSoldiersStateAfterBattle;
    }

    public BattleResult PlayerBattleResult { get; private set; }

    public PlayerReward Reward { get; private set; }

    public List<SoldierBattleResultData> PlayerSoldiersStateAfterBattle { get; private set; }
}
