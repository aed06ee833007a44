/*
 * Keeps the arena's opponent list and the chosen opponent, and starts raids. GetBattleOpponents
 * fills ReceivedOpponents, SelectOpponent picks from it, RerollRaidOpponent swaps one entry, and
 * InitiateBattle attacks the chosen one; each request reports back through events raised from the
 * operation's callbacks. Opponents must be received and one selected before InitiateBattle, which
 * reads SelectedOpponent without a null check. A successful start moves the game to the Multiwave
 * scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.Unity.Common.Networking;

/// <summary>
/// Raids against other players: the opponents the server offers, the one the player picked,
/// rerolling an opponent and attacking the picked one.
/// </summary>
public class Arena : BattleLauncher, IArena
{
    private readonly Game game;

    private readonly IArenaComponent arenaComponent;

    /// <summary>
    /// One generator for the arena's lifetime, reused to pick each battle's city.
    /// </summary>
    private readonly Random random = new Random();

    public Arena(Game game, Player player, IArenaComponent arenaComponent)
        : base(player, arenaComponent)
    {
        this.game = game;
        this.arenaComponent = arenaComponent;
    }

    public event Action OpponentsReceivedSuccessfully;

    public event Action<GetOpponentFailureReason> OpponentsFailedToBeReceived;

    public event Action OpponentNotFoundError;

    public event Action OpponentHasShieldError;

    public event Action<OpponentData> RaidOpponentRerolled;

    public event Action<BattlePreparingStateEventArgs> InitiateBattleSucceeded;

    public event Action<BattleInitiateFailedReason> BattleInitiateFailed;

    /// <summary>
    /// The opponents of the last request in the server's order, an entry null where none was
    /// offered; null while no opponents were received.
    /// </summary>
    public OpponentData[] ReceivedOpponents { get; private set; }

    /// <summary>
    /// The opponents offered, without the empty places.
    /// </summary>
    public IList<OpponentData> ActiveOpponents
    {
        // Throws if read while ReceivedOpponents is null, that is before any success or after a
        // not-found reply; a new list is built on each read.
        get { return ReceivedOpponents.Where(opponent => opponent != null).ToList(); }
    }

    public OpponentData SelectedOpponent { get; private set; }

    public void GetBattleOpponents()
    {
        GetOpponentsOperation operation = arenaComponent.GetBattleOpponents();
        operation.Succeeded += GetOpponentsOperation_Succeeded;
        operation.OpponentNotFoundError += GetOpponentsOperation_OpponentNotFoundError;
        operation.Failed += GetOpponentsOperation_Failed;
        operation.Send();
    }

    public void SelectOpponent(string opponentId)
    {
        // First throws InvalidOperationException when no offered opponent has the id, which
        // includes every call made before opponents arrive.
        SelectedOpponent = ActiveOpponents.First(opponent => opponent.RaidOpponentData.Id == opponentId);
    }

    /// <summary>
    /// The newcomer takes the rerolled opponent's place and becomes the selected one.
    /// </summary>
    public void RerollRaidOpponent(string opponentId)
    {
        RerollRaidOpponentOperation operation = arenaComponent.RerollRaidOpponent(opponentId);
        // The handler is given the id that was asked about, and uses it to find the entry to
        // replace.
        operation.Succeeded += raidOpponentData => RerollRaidOpponentOperation_Succeeded(opponentId, raidOpponentData);
        operation.OpponentNotFoundError += () => Raise(OpponentNotFoundError);
        operation.Send();
    }

    /// <summary>
    /// Attacks the selected opponent in one of the cities.
    /// </summary>
    public void InitiateBattle()
    {
        // Random.Next excludes its upper bound, hence Tokyo + 1: the result is any integer from
        // NewYork through Tokyo inclusive, cast to the enum.
        var locationName = (BattleLocationName)random.Next((int)BattleLocationName.NewYork, (int)BattleLocationName.Tokyo + 1);
        InitiateBattleOperation operation = arenaComponent.InitiateBattle(SelectedOpponent.RaidOpponentData.Id, locationName);
        operation.Succeeded += InitiateBattleOperation_Succeeded;
        // A general initiate error is reported with reason Other, unlike the shield error, which
        // has its own reason.
        operation.InitiateBattleError += () => OnBattleInitiateFailed(BattleInitiateFailedReason.Other);
        operation.OpponentHasShieldError += InitiateOperation_OpponentHasShieldError;
        operation.Send();
    }

    /// <summary>
    /// Goes back to the raid the player was fighting.
    /// </summary>
    public void ContinueBattle()
    {
        GoToBattleLocation(Player.CurrentMissionData);
    }

    public void GoToBattleLocation(BattlePreparingStateData data)
    {
        var location = new BattleLocation(game, data, this, BattlePlaybackType.FirstTime);
        game.ChangeLocation(location, Scene.Multiwave, false);
    }

    /// <summary>
    /// Both overloads load Scene.Multiwave; one builds the location from preparing-state data for a
    /// first-time fight, the other from finished battle data with the given playback type.
    /// </summary>
    public void GoToBattleLocation(BattleData battleData, BattlePlaybackType battlePlaybackType)
    {
        var location = new BattleLocation(game, battleData, battlePlaybackType);
        game.ChangeLocation(location, Scene.Multiwave, false);
    }

    protected override void LogContinueBattleSucceeded(BattleResult result)
    {
        AnalyticLogger.LogBattle(BattleType.Simple, result);
    }

    protected override void LogLeaveBattle()
    {
        AnalyticLogger.LogBattle(BattleType.Simple, BattleResult.LeftBattle);
    }

    private void GetOpponentsOperation_Succeeded(OpponentsReceivedEventArgs e)
    {
        ReceivedOpponents = e.Opponents;
        Raise(OpponentsReceivedSuccessfully);
    }

    private void GetOpponentsOperation_OpponentNotFoundError()
    {
        // Clearing the list makes ActiveOpponents and SelectOpponent throw until a later request
        // succeeds; a generic failure below leaves the previous list in place.
        ReceivedOpponents = null;
        OnOpponentsFailedToBeReceived(GetOpponentFailureReason.NoOpponentsFound);
    }

    private void GetOpponentsOperation_Failed(ResponseErrorEventArgs e)
    {
        OnOpponentsFailedToBeReceived(GetOpponentFailureReason.NotSpecified);
    }

    private void RerollRaidOpponentOperation_Succeeded(string rerolledOpponentId, RaidOpponentData raidOpponentData)
    {
        var opponent = new OpponentData(raidOpponentData);
        // The null test skips empty places. FindIndex gives -1 when no entry has that id, and
        // writing at -1 then throws IndexOutOfRangeException.
        int index = Array.FindIndex(ReceivedOpponents, item => item != null && item.RaidOpponentData.Id == rerolledOpponentId);
        // The newcomer keeps the rerolled opponent's position: rerolling the second of three
        // places replaces index 1.
        ReceivedOpponents[index] = opponent;
        SelectedOpponent = opponent;

        Action<OpponentData> handler = RaidOpponentRerolled;
        if (handler != null)
        {
            handler(opponent);
        }
    }

    private void InitiateBattleOperation_Succeeded(BattlePreparingStateEventArgs e)
    {
        Action<BattlePreparingStateEventArgs> handler = InitiateBattleSucceeded;
        if (handler != null)
        {
            handler(e);
        }

        // Subscribers hear of the success before the location changes.
        GoToBattleLocation(e.BattlePreparingStateData);
    }

    private void OnOpponentsFailedToBeReceived(GetOpponentFailureReason reason)
    {
        Action<GetOpponentFailureReason> handler = OpponentsFailedToBeReceived;
        if (handler != null)
        {
            handler(reason);
        }
    }

    private void OnBattleInitiateFailed(BattleInitiateFailedReason reason)
    {
        Action<BattleInitiateFailedReason> handler = BattleInitiateFailed;
        if (handler != null)
        {
            handler(reason);
        }
    }

    private void InitiateOperation_OpponentHasShieldError()
    {
        // A shield error raises two events, OpponentHasShieldError first and then
        // BattleInitiateFailed with reason OpponentHasShield, so listeners of either learn of it.
        Raise(OpponentHasShieldError);
        OnBattleInitiateFailed(BattleInitiateFailedReason.OpponentHasShield);
    }

    /// <summary>
    /// The delegate is copied into the parameter, so the null check and the call see the same
    /// handlers even if subscriptions change in between.
    /// </summary>
    private static void Raise(Action handler)
    {
        if (handler != null)
        {
            handler();
        }
    }
}
