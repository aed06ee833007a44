/*
 * Asynchronously claims the reward for joining a VK group, given the group id.
 */
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking;

public interface ISocialConnectionsComponent
{
	/// <summary>
	/// The operation completes with join-group args on success or response-error args on failure.
	/// </summary>
	IAsyncOperation<JoinGroupEventArgs, ResponseErrorEventArgs> GetJoinVKGroupReward(string groupId);
}
