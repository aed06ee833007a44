/*
 * Runs VK sign-up with the same state machine as VKLoginFlow, except that the VK token leads to
 * player.Register with the stored army name. Successful carries no data, since nothing from
 * registration is kept, and Failed carries an AuthorizationFailureReason. After
 * RegistrationSucceeded the flow refreshes VKPlayersStatsStorage and ends only when
 * PlayersStatsRefreshed arrives. VK failures and refresh exceptions go to ErrorOccurred.
 */
using Dranera.Unity.Common.Networking;
using System;
using System.Linq;

public class VKRegistrationFlow
{
    /// <summary>
    /// States only advance. FinishedWithError follows a VK failure or refresh exception, and
    /// nothing returns to NotStarted, so each instance runs once.
    /// </summary>
    private enum FlowState
    {
        ///<summary>
        /// Flow is not started.
        ///</summary>
        NotStarted,

        ///<summary>
        /// Flow is started.
        ///</summary>
        Started,

        ///<summary>
        /// Vk Access token received
        ///</summary>
        VKAccessReceived,

        ///<summary>
        /// Registration - Successful.
        ///</summary>
        PlayerRegistrationSucceeded,

        ///<summary>
        /// Flow successfully finished.
        ///</summary>
        Finished,

        ///<summary>
        /// Flow finished with error.
        ///</summary>
        FinishedWithError
    }

    private readonly Player player;
    private readonly string pushWooshId;
    private readonly string armyName;
    private readonly VKAccessFlow vkAccessFlow;
    private readonly VKPlayersStatsStorage vkPlayersStatsStorage;

    private FlowState currentState;

    public VKRegistrationFlow(VKManager vkManager, Player player, string pushWooshId, string armyName, VKPlayersStatsStorage vkPlayersStatsStorage)
    {
        this.player = player;
        this.pushWooshId = pushWooshId;
        this.armyName = armyName;
        this.vkPlayersStatsStorage = vkPlayersStatsStorage;

        var gameConfigProvider = new GameConfigProvider();
        // int.Parse runs on each configured group id, so a bad entry throws FormatException or
        // OverflowException here, before the flow exists.
        this.vkAccessFlow = new VKAccessFlow(vkManager, gameConfigProvider.GetGroupsToJoin().Select(item => int.Parse(item)).ToList());

        this.currentState = FlowState.NotStarted;
    }

    public event Action Successful;
    public event Action<ResponseErrorEventArgs<AuthorizationFailureReason>> Failed;
    public event Action<VKErrorEventArgs> ErrorOccurred;

    /// <summary>
    /// A second call, or a call after the flow has ended, only logs a warning.
    /// </summary>
    public void StartFlow()
    {
        if (this.currentState != FlowState.NotStarted)
        {
            Logger.LogWarning("The current state of flow must be NotStarted.", LogTag.Controllers);
            return;
        }

        // Subscribing and moving to Started before vkAccessFlow.StartFlow lets a synchronously
        // raised result pass the Started check.
        Subscribe();

        this.currentState = FlowState.Started;
        this.vkAccessFlow.StartFlow();
    }

    private void Subscribe()
    {
        this.vkAccessFlow.Successful += VkAccessFlow_Successful;
        this.vkAccessFlow.Failed += VkAccessFlow_Failed;

        this.player.RegistrationSucceeded += Player_RegistrationSucceeded;
        this.player.RegistrationFailed += Player_RegistrationFailed;

        vkPlayersStatsStorage.PlayersStatsRefreshed += VkPlayersStatsStorage_PlayersStatsRefreshed;
    }

    /// <summary>
    /// Runs on each terminal path. The player and stats storage are passed in and may outlive this
    /// flow, so handlers left attached would keep hitting the state guards.
    /// </summary>
    private void Unsubscribe()
    {
        this.vkAccessFlow.Successful -= VkAccessFlow_Successful;
        this.vkAccessFlow.Failed -= VkAccessFlow_Failed;

        this.player.RegistrationSucceeded -= Player_RegistrationSucceeded;
        this.player.RegistrationFailed -= Player_RegistrationFailed;

        vkPlayersStatsStorage.PlayersStatsRefreshed -= VkPlayersStatsStorage_PlayersStatsRefreshed;
    }

    private void HandleFlowError(VKErrorEventArgs args)
    {
        currentState = FlowState.FinishedWithError;
        Unsubscribe();
        OnErrorOccurred(args);
    }

    private void VkAccessFlow_Successful(VKLoginSuccessfulEventArgs args)
    {
        if (currentState != FlowState.Started)
        {
            Logger.LogWarning(string.Format("You are trying to execute VkAccessFlow Successful handler. But currentState is {0}. Expected State {1}", this.currentState, FlowState.Started), LogTag.Vk);
            return;
        }

        // Set before Register so a synchronous RegistrationSucceeded or RegistrationFailed finds
        // the VKAccessReceived state it expects.
        this.currentState = FlowState.VKAccessReceived;
        // As with login, the VK user id goes with the token and friends.
        this.player.Register(this.armyName, this.pushWooshId, args.AccessToken.UserId, args.AccessToken.AccessToken, args.Friends);
    }

    /// <summary>
    /// This handler has no state guard: a VK failure while subscribed ends the flow whatever the
    /// current state.
    /// </summary>
    private void VkAccessFlow_Failed(VKErrorEventArgs args)
    {
        HandleFlowError(args);
    }

    private void Player_RegistrationSucceeded()
    {
        if (currentState != FlowState.VKAccessReceived)
        {
            Logger.LogWarning(string.Format("You are trying to execute RegistrationSucceeded handler. But currentState is {0}. Expected State {1}", this.currentState, FlowState.VKAccessReceived), LogTag.Vk);
            return;
        }

        try
        {
            // The state moves first so a PlayersStatsRefreshed raised inside RefreshPlayersStats
            // is accepted. An exception from the refresh becomes an ApplicationError whose message
            // names the state.
            currentState = FlowState.PlayerRegistrationSucceeded;
            vkPlayersStatsStorage.RefreshPlayersStats();
        }
        catch (Exception exc)
        {
            HandleFlowError(new VKErrorEventArgs(VKErrorType.ApplicationError, string.Format("Registration flow failed. CurrentState:{0} Message:{1}", currentState, exc.Message)));
        }
    }

    private void Player_RegistrationFailed(ResponseErrorEventArgs<AuthorizationFailureReason> args)
    {
        if (currentState != FlowState.VKAccessReceived)
        {
            Logger.LogWarning(string.Format("You are trying to execute RegistrationFailed handler. But currentState is {0}. Expected State {1}", this.currentState, FlowState.VKAccessReceived), LogTag.Vk);
            return;
        }

        // A server rejection ends as Finished rather than FinishedWithError and is reported on
        // Failed.
        currentState = FlowState.Finished;
        Unsubscribe();
        OnFailed(args);
    }

    /// <summary>
    /// Within this class only this handler calls OnSuccessful, so registration counts as done once
    /// the stats are refreshed.
    /// </summary>
    private void VkPlayersStatsStorage_PlayersStatsRefreshed()
    {
        if (currentState != FlowState.PlayerRegistrationSucceeded)
        {
            Logger.LogWarning(string.Format("You are trying to execute PlayersStatsRefreshed handler. But currentState is {0}. Expected State {1}", currentState, FlowState.PlayerRegistrationSucceeded), LogTag.Vk);
            return;
        }

        currentState = FlowState.Finished;
        Unsubscribe();
        OnSuccessful();

    }

    protected virtual void OnSuccessful()
    {
        // The local copy keeps the null check and the call on one delegate even if a subscriber
        // detaches in between.
        var handler = Successful;
        if (handler != null)
            handler();
    }

    protected virtual void OnFailed(ResponseErrorEventArgs<AuthorizationFailureReason> args)
    {
        var handler = Failed;
        if (handler != null)
            handler(args);
    }

    protected virtual void OnErrorOccurred(VKErrorEventArgs args)
    {
        var handler = ErrorOccurred;
        if (handler != null)
            handler(args);
    }

}
