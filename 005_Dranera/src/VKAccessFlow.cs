/*
 * Runs VK sign-in as a one-shot state machine over VKManager events: login, then app friends, then
 * non-app friends, then one group-membership request per listed group. At the end it raises
 * Successful with the token and friend ids, or Failed. Each handler first checks that currentState
 * holds the step before it, so an event that arrives out of order is only logged. Handlers are
 * attached in StartFlow and detached on both finishing paths, and currentState never returns to
 * NotStarted, so an instance runs only once. In the editor, the DebugConfiguration token is also
 * delivered to the VKManager singleton through SendMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.Unity.Common.Networking;
using UnityEngine;

public class VKAccessFlow
{
	private readonly VKManager vkManager;
	/// <summary>
	/// Holds the caller's list by reference and removes each group as its check returns, so the
	/// caller sees the list shrink.
	/// </summary>
	private readonly IList<int> vkGroupsToCheck;
	/// <summary>
	/// Backing field for DebugToken; stays null until DebugToken is first read.
	/// </summary>
	private VKAccessToken debugAccessToken;
	private FlowState currentState;

	public VKAccessFlow(VKManager vkManager, IList<int> vkGroupsToCheck)
	{
		this.vkManager = vkManager;
		this.vkGroupsToCheck = vkGroupsToCheck;
		this.currentState = FlowState.NotStarted;
	}

	public event Action<VKLoginSuccessfulEventArgs> Successful;
	public event Action<VKErrorEventArgs> Failed;

	public VKAccessToken AccessToken { get; private set; }
	/// <summary>
	/// Stays null when VK returned no app friends; otherwise a deferred Select over the response's
	/// users, evaluated only when enumerated.
	/// </summary>
	public IEnumerable<long> AppFriends { get; private set; }

	private VKAccessToken DebugToken { get { return debugAccessToken ?? (debugAccessToken = new VKAccessToken { AccessToken = DebugConfiguration.Instance.VKAccessToken, UserId = DebugConfiguration.Instance.VKInternalId } ); } }

	public void StartFlow()
	{
		// A second call, whether mid-flow or after finishing, only logs and returns.
		if (currentState != FlowState.NotStarted)
		{
			Logger.LogWarning("The current state of flow must be NotStarted.", LogTag.Controllers);
			return;
		}

		// Handlers must be attached and the state set to Started before Login, or a callback
		// raised during Login would be missed or rejected by the Started check.
		Subscribe();

		currentState = FlowState.Started;
		vkManager.Login();

		if (Application.isEditor && Application.isPlaying)
		{
			PersistentGenericSingleton<VKManager>.Instance.SendMessage("HandleVkAccessTokenReceived", DebugToken);
		}
	}

	private void Subscribe()
	{
		vkManager.LoginSucceed += VKManager_LoginSucceed;
		vkManager.AppFriendsReceived += VKManager_AppFriendsReceived;
		vkManager.NotAppFriendsReceived += VKManager_NotAppFriendsReceived;
		vkManager.GroupMemberChecked += VKManager_GroupMemberChecked;
		vkManager.ErrorOccurred += EventListener_ErrorOccurred;
	}

	private void Unsubscribe()
	{
		vkManager.LoginSucceed -= VKManager_LoginSucceed;
		vkManager.AppFriendsReceived -= VKManager_AppFriendsReceived;
		vkManager.NotAppFriendsReceived -= VKManager_NotAppFriendsReceived;
		vkManager.GroupMemberChecked -= VKManager_GroupMemberChecked;
		vkManager.ErrorOccurred -= EventListener_ErrorOccurred;
	}

	/// <summary>
	/// Marks the flow finished and detaches it before raising Failed, so listeners get no further
	/// steps from this instance.
	/// </summary>
	private void HandleFlowError(VKErrorEventArgs args)
	{
		Logger.LogWarning(args.ErrorDescription, LogTag.Vk);

		currentState = FlowState.FinishedWithError;
		Unsubscribe();
		OnFailed(args);
	}

	/// <summary>
	/// Asks about the first remaining group, and the membership answer calls back here after
	/// removing it. With groups [10, 20]: request 10, remove 10, request 20, remove 20, then Count
	/// is 0 and the flow finishes. If an answered id is not in the list, Remove changes nothing and
	/// the same first group is requested again.
	/// </summary>
	private void CheckGroupOrFinish()
	{
		if (vkGroupsToCheck.Count > 0)
		{
			vkManager.SendIsGroupMemberRequest(vkGroupsToCheck.First());
		}
		else
		{
			currentState = FlowState.Finished;
			Unsubscribe();
			OnSuccessful(new VKLoginSuccessfulEventArgs(AccessToken, AppFriends));
		}
	}

	/// <summary>
	/// Declared in the same order as the steps the handlers move through.
	/// </summary>
	private enum FlowState
	{
		NotStarted,
		Started,
		AccessTokenReceived,
		AppFriendsReceived,
		NotAppFriendsReceived,
		Finished,
		FinishedWithError
	}

	/// <summary>
	/// First step: keeps the token, then asks for app friends; an exception from the request ends
	/// the flow through HandleFlowError.
	/// </summary>
	private void VKManager_LoginSucceed(VKAccessToken token)
	{
		if (currentState != FlowState.Started)
		{
			Logger.LogWarning(string.Format("You are trying to execute AccessTokenReceived handler. But currentState is {0}. Expected State {1}", currentState, FlowState.Started), LogTag.Vk);
			return;
		}

		try
		{
			AccessToken = token;
			currentState = FlowState.AccessTokenReceived;
			vkManager.RequestAppFriends();
		}
		catch (Exception e)
		{
			HandleFlowError(new VKErrorEventArgs(VKErrorType.ApplicationError, string.Format("Vk Access Flow failed. CurrentState:{0} Message:{1}", currentState, e.Message)));
		}
	}

	private void VKManager_AppFriendsReceived(VKFriendsResponse friends)
	{
		if (currentState != FlowState.AccessTokenReceived)
		{
			Logger.LogWarning(string.Format("You are trying to execute AppFriendsReceived handler. But currentState is {0}. Expected State {1}", currentState, FlowState.AccessTokenReceived), LogTag.Vk);
			return;
		}
		try
		{
			// An empty list leaves AppFriends null rather than empty.
			if (friends.VKUsers.Count > 0)
			{
				AppFriends = friends.VKUsers.Select(item => item.Id);
			}

			currentState = FlowState.AppFriendsReceived;
			vkManager.RequestNotAppFriends();
		}
		catch (Exception e)
		{
			HandleFlowError(new VKErrorEventArgs(VKErrorType.ApplicationError, string.Format("Vk Access Flow failed. CurrentState:{0} Message:{1}", currentState, e.Message)));
		}
	}

	/// <summary>
	/// The non-app friends response is not read; this step only advances the state and starts the
	/// group checks.
	/// </summary>
	private void VKManager_NotAppFriendsReceived(VKFriendsResponse args)
	{
		if (currentState != FlowState.AppFriendsReceived)
		{
			Logger.LogWarning(string.Format("You are trying to execute NotAppFriendsReceived handler. But currentState is {0}. Expected State {1}", currentState, FlowState.AppFriendsReceived), LogTag.Vk);
			return;
		}

		try
		{
			currentState = FlowState.NotAppFriendsReceived;
			CheckGroupOrFinish();
		}
		catch (Exception e)
		{
			HandleFlowError(new VKErrorEventArgs(VKErrorType.ApplicationError, string.Format("Vk Access Flow failed. CurrentState:{0} Message:{1}", currentState, e.Message)));
		}
	}


	/// <summary>
	/// The membership result is not read, only GroupId, which is removed so CheckGroupOrFinish
	/// moves to the next group.
	/// </summary>
	private void VKManager_GroupMemberChecked(VKGroupMemberEventArgs args)
	{
		if (currentState != FlowState.NotAppFriendsReceived)
		{
			Logger.LogWarning(string.Format("You are trying to execute GroupMemberChecked handler. But currentState is {0}. Expected State {1}", currentState, FlowState.NotAppFriendsReceived), LogTag.Vk);
			return;
		}

		try
		{
			vkGroupsToCheck.Remove(args.GroupId);
			CheckGroupOrFinish();
		}
		catch (Exception e)
		{
			HandleFlowError(new VKErrorEventArgs(VKErrorType.ApplicationError, string.Format("Vk Access Flow failed. CurrentState:{0} Message:{1}", currentState, e.Message)));
		}
	}

	/// <summary>
	/// Accepts a VKManager error in any state while subscribed and ends the flow with it.
	/// </summary>
	private void EventListener_ErrorOccurred(VKErrorEventArgs args)
	{
		Logger.LogError(string.Format("An error has occurred while user try to login with vk. Error Type: {0} Description: {1}", args.ErrorType, args.ErrorDescription), LogTag.Vk);

		HandleFlowError(args);
	}

	protected virtual void OnSuccessful(VKLoginSuccessfulEventArgs args)
	{
		if (Successful != null)
		{
			Successful(args);
		}
	}

	protected virtual void OnFailed(VKErrorEventArgs args)
	{
		if (Failed != null)
		{
			Failed(args);
		}
	}
}
