/*
 * Links a VK account to the current player in three ordered steps. It runs VKAccessFlow, passes
 * the token and friend ids to Player.ConnectToVK, and then refreshes the VK players' stats,
 * raising Successful once the refresh reports back. Each handler ignores events that arrive in the
 * wrong state. A VK-side failure comes out as ErrorOccurred, and a refusal reported by
 * Player.ConnectFailed comes out as Failed. Subscriptions are dropped when the flow ends through
 * any of these paths.
 */
using System;
using System.Linq;
using Dranera.Unity.Common.Networking;

public class VKConnectFlow
{
	private readonly Player player;
	private readonly VKAccessFlow vkAccessFlow;
	private readonly VKPlayersStatsStorage vkPlayersStatsStorage;

	public VKConnectFlow(VKManager vkManager, Player player, VKPlayersStatsStorage vkPlayersStatsStorage)
	{
		this.player = player;
		this.vkPlayersStatsStorage = vkPlayersStatsStorage;
		var gameConfigProvider = new GameConfigProvider();
		// Group ids from the config are parsed with int.Parse, so a non-numeric entry throws here.
		// ToList gives the access flow its own list to remove from.
		vkAccessFlow = new VKAccessFlow(vkManager, gameConfigProvider.GetGroupsToJoin().Select(item => int.Parse(item)).ToList());
		// The field is declared further down, next to the enum.
		currentState = FlowState.NotStarted;
	}

	public event Action Successful;
	public event Action<ResponseErrorEventArgs<LoginResponseErrorData>> Failed;
	public event Action<VKErrorEventArgs> ErrorOccurred;

	public void StartFlow()
	{
		if (currentState != FlowState.NotStarted)
		{
			Logger.LogWarning("The current state of flow must be NotStarted.", LogTag.Controllers);
			return;
		}

		Subscribe();

		currentState = FlowState.Started;
		// The connect steps continue only through the subscribed handlers once the access flow
		// reports back.
		vkAccessFlow.StartFlow();
	}

	private void Subscribe()
	{
		vkAccessFlow.Successful += VkAccessFlow_Successful;
		vkAccessFlow.Failed += VkAccessFlow_Failed;

		player.ConnectSucceeded += Player_ConnectSucceeded;
		player.ConnectFailed += Player_ConnectFailed;

		vkPlayersStatsStorage.PlayersStatsRefreshed += VkPlayersStatsStorage_PlayersStatsRefreshed;
	}

	private void Unsubscribe()
	{
		vkAccessFlow.Successful -= VkAccessFlow_Successful;
		vkAccessFlow.Failed -= VkAccessFlow_Failed;

		player.ConnectSucceeded -= Player_ConnectSucceeded;
		player.ConnectFailed -= Player_ConnectFailed;

		vkPlayersStatsStorage.PlayersStatsRefreshed -= VkPlayersStatsStorage_PlayersStatsRefreshed;
	}

	private enum FlowState
	{
		NotStarted,
		Started,
		VKAccessReceived,
		PlayerConnectSucceeded,
		Finished,
		FinishedWithError
	}

	private FlowState currentState;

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
			Logger.LogWarning(string.Format("You are trying to execute VkAccessFlow Successful handler. But currentState is {0}. Expected State {1}", currentState, FlowState.Started), LogTag.Vk);
			return;
		}

		// Set before ConnectToVK, so a ConnectSucceeded raised during that call still passes its
		// state check.
		currentState = FlowState.VKAccessReceived;
		// The VK user id, the token string and friend ids go to the player. The friends may be null
		// when VK returned none.
		player.ConnectToVK(args.AccessToken.UserId, args.AccessToken.AccessToken, args.Friends);
	}

	/// <summary>
	/// Access failures come out as ErrorOccurred, not Failed.
	/// </summary>
	private void VkAccessFlow_Failed(VKErrorEventArgs args)
	{
		HandleFlowError(args);
	}

	private void Player_ConnectSucceeded()
	{
		if (currentState != FlowState.VKAccessReceived)
		{
			Logger.LogWarning(string.Format("You are trying to execute ConnectSucceeded handler. But currentState is {0}. Expected State {1}", currentState, FlowState.VKAccessReceived), LogTag.Vk);
			return;
		}

		try
		{
			currentState = FlowState.PlayerConnectSucceeded;
			// The flow finishes only when PlayersStatsRefreshed arrives; an exception from
			// starting the refresh ends it as an error.
			vkPlayersStatsStorage.RefreshPlayersStats();
		}
		catch (Exception e)
		{
			HandleFlowError(new VKErrorEventArgs(VKErrorType.ApplicationError, string.Format("Vk Connect Flow failed. CurrentState:{0} Message:{1}", currentState, e.Message)));
		}
	}

	private void Player_ConnectFailed(ResponseErrorEventArgs<LoginResponseErrorData> e)
	{
		if (currentState != FlowState.VKAccessReceived)
		{
			Logger.LogWarning(string.Format("You are trying to execute ConnectFailed handler. But currentState is {0}. Expected State {1}", currentState, FlowState.VKAccessReceived), LogTag.Vk);
			return;
		}

		// A server refusal ends in Finished, not FinishedWithError, and the refusal args are
		// passed to Failed as received.
		currentState = FlowState.Finished;
		Unsubscribe();
		OnFailed(e);
	}

	private void VkPlayersStatsStorage_PlayersStatsRefreshed()
	{
		if (currentState != FlowState.PlayerConnectSucceeded)
		{
			Logger.LogWarning(string.Format("You are trying to execute PlayersStatsRefreshed handler. But currentState is {0}. Expected State {1}", currentState, FlowState.PlayerConnectSucceeded), LogTag.Vk);
			return;
		}

		// Last step: the stats refresh completes the connect.
		currentState = FlowState.Finished;
		Unsubscribe();
		OnSuccessful();
	}

	protected virtual void OnSuccessful()
	{
		if (Successful != null)
		{
			Successful();
		}
	}

	protected virtual void OnFailed(ResponseErrorEventArgs<LoginResponseErrorData> args)
	{
		if (Failed != null)
		{
			Failed(args);
		}
	}

	protected virtual void OnErrorOccurred(VKErrorEventArgs args)
	{
		if (ErrorOccurred != null)
		{
			ErrorOccurred(args);
		}
	}
}
