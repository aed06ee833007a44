/*
 * Runs VK sign-in as a state machine. StartFlow launches a VKAccessFlow, the VK token leads to
 * player.Login, a login success leads to a VKPlayersStatsStorage refresh, and the refresh ends the
 * flow with Successful. A server rejection raises Failed, and a VK failure or refresh exception
 * raises ErrorOccurred. Each handler checks currentState and ignores out-of-order events with a
 * warning, and every terminal path detaches the handlers.
 */
using System;
using System.Linq;
using Dranera.Unity.Common.Networking;

public class VKLoginFlow
{
    /// <summary>
    /// States only move forward: NotStarted, Started, VKAccessReceived, PlayerLoginSucceeded, then
    /// Finished. FinishedWithError follows a VK failure or refresh exception. Nothing leads back to
    /// NotStarted, so an instance runs once.
    /// </summary>
    private enum FlowState
    {
        ///<summary>
        /// Flow is not started
        ///</summary>
        NotStarted,
        ///<summary>
        /// Flow is started
        ///</summary>
        Started,

        ///<summary>
        /// VK AccessToken received
        ///</summary>
        VKAccessReceived,

        ///<summary>
        /// Login - Successful.
        ///</summary>
        PlayerLoginSucceeded,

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
    private readonly VKAccessFlow vkAccessFlow;
    private readonly VKPlayersStatsStorage vkPlayersStatsStorage;

    private FlowState currentState;

    private LoginEventArgs loginEventArgs;

    public VKLoginFlow(VKManager vkManager, Player player, string pushWooshId, VKPlayersStatsStorage vkPlayersStatsStorage)
    {
        this.player = player;
        this.pushWooshId = pushWooshId;
        this.vkPlayersStatsStorage = vkPlayersStatsStorage;

        var gameConfigProvider = new GameConfigProvider();
        // Group ids from the game config are parsed with int.Parse, so a non-numeric or
        // out-of-int-range entry throws FormatException or OverflowException from this
        // constructor.
        this.vkAccessFlow = new VKAccessFlow(vkManager, gameConfigProvider.GetGroupsToJoin().Select(item => int.Parse(item)).ToList());

        this.currentState = FlowState.NotStarted;
    }

    public event Action<LoginEventArgs> Successful;
    public event Action<ResponseErrorEventArgs<LoginResponseErrorData>> Failed;
    public event Action<VKErrorEventArgs> ErrorOccurred;

    public void StartFlow()
    {
        if (this.currentState != FlowState.NotStarted)
        {
            Logger.LogWarning("The current state of flow must be NotStarted.", LogTag.Controllers);
            return;
        }

        // Handlers are attached and the state is set before vkAccessFlow.StartFlow, so a result
        // raised synchronously inside that call is still caught and passes the Started check.
        Subscribe();

        this.currentState = FlowState.Started;
        this.vkAccessFlow.StartFlow();
    }

    private void Subscribe()
    {
        this.vkAccessFlow.Successful += VkAccessFlow_Successful;
        this.vkAccessFlow.Failed += VkAccessFlow_Failed;

        this.player.LoginSucceeded += Player_LoginSucceeded;
        this.player.LoginFailed += Player_LoginFailed;

        vkPlayersStatsStorage.PlayersStatsRefreshed += VkPlayersStatsStorage_PlayersStatsRefreshed;
    }

    /// <summary>
    /// Runs on every terminal path. The player and stats storage are passed in and may outlive this
    /// flow, so handlers left attached would keep receiving their events.
    /// </summary>
    private void Unsubscribe()
    {
        this.vkAccessFlow.Successful -= VkAccessFlow_Successful;
        this.vkAccessFlow.Failed -= VkAccessFlow_Failed;

        this.player.LoginSucceeded -= Player_LoginSucceeded;
        this.player.LoginFailed -= Player_LoginFailed;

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
        if (this.currentState != FlowState.Started)
        {
            Logger.LogWarning(string.Format("You are trying to execute VkAccessFlow Successful handler. But currentState is {0}. Expected State {1}", this.currentState, FlowState.Started), LogTag.Vk);
            return;
        }

        // The state changes before player.Login; otherwise a synchronous LoginSucceeded or
        // LoginFailed would be rejected as arriving in Started.
        this.currentState = FlowState.VKAccessReceived;

        this.player.Login(this.pushWooshId, args.AccessToken.UserId, args.AccessToken.AccessToken, args.Friends);
    }

    private void VkAccessFlow_Failed(VKErrorEventArgs args)
    {
        HandleFlowError(args);
    }

    private void Player_LoginSucceeded(LoginEventArgs e)
    {
        if (this.currentState != FlowState.VKAccessReceived)
        {
            Logger.LogWarning(string.Format("You are trying to execute LoginSucceeded handler. But currentState is {0}. Expected State {1}", this.currentState, FlowState.VKAccessReceived), LogTag.Vk);
            return;
        }

        try
        {
            // The state and loginEventArgs are set before RefreshPlayersStats for the same reason,
            // because a synchronous PlayersStatsRefreshed needs both. An exception from the
            // refresh becomes an ApplicationError on ErrorOccurred, with the state in its message.
            this.currentState = FlowState.PlayerLoginSucceeded;
            loginEventArgs = e;
            vkPlayersStatsStorage.RefreshPlayersStats();
        }
        catch (Exception exc)
        {
            HandleFlowError(new VKErrorEventArgs(VKErrorType.ApplicationError, string.Format("Login flow failed. CurrentState:{0} Message:{1}", currentState, exc.Message)));
        }
    }

    private void Player_LoginFailed(ResponseErrorEventArgs<LoginResponseErrorData> e)
    {
        if (this.currentState != FlowState.VKAccessReceived)
        {
            Logger.LogWarning(string.Format("You are trying to execute LoginFailed handler. But currentState is {0}. Expected State {1}", this.currentState, FlowState.VKAccessReceived), LogTag.Vk);
            return;
        }

        // A server rejection ends as Finished, not FinishedWithError, and its error data goes out
        // on Failed, apart from VK and application errors.
        this.currentState = FlowState.Finished;
        Unsubscribe();
        OnFailed(e);
    }

    private void VkPlayersStatsStorage_PlayersStatsRefreshed()
    {
        if (currentState != FlowState.PlayerLoginSucceeded)
        {
            Logger.LogWarning(string.Format("You are trying to execute PlayersStatsRefreshed handler. But currentState is {0}. Expected State {1}", currentState, FlowState.PlayerLoginSucceeded), LogTag.Vk);
            return;
        }

        this.currentState = FlowState.Finished;
        Unsubscribe();
        OnSuccessful(loginEventArgs);
    }

    protected virtual void OnSuccessful(LoginEventArgs args)
    {
        // Copying the delegate to a local keeps the null check and the call on the same value if a
        // subscriber detaches in between.
        var handler = Successful;
        if (handler != null)
            handler(args);
    }

    protected virtual void OnFailed(ResponseErrorEventArgs<LoginResponseErrorData> args)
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
