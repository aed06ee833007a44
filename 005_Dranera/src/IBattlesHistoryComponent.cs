/*
 * Server side of battle history: fetch reports, get replay data, collect a defence reward, look up
 * an opponent, and start a revenge battle, mostly by battle id.
 */
using Dranera.PocketTroopers.Common;
using Dranera.Unity.Common.Core;

public interface IBattlesHistoryComponent : IMissionComponent
{
    IAsyncOperation<BattlesReportsReceivedEventArgs> GetBattlesReports();

    IAsyncOperation<BattleData> ReplayBattle(string battleId);

    IAsyncOperation<PlayerResourcesEventArgs> CollectDefenseReward(string battleId);

    GetOpponentOperation GetOpponent(string opponentId);

    InitiateRevengeOperation InitiateRevenge(string battleId);
}
