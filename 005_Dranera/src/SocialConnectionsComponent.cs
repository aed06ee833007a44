/*
 * Starts the VK group-join reward request. GetJoinVKGroupReward logs a line and returns a new
 * JoinGroupOperation built on the inherited WebClient with the given group id, typed with
 * JoinGroupEventArgs and ResponseErrorEventArgs.
 */
using Dranera.Unity.Common.Networking;
using Dranera.Unity.Common.Networking.Rest;
using Dranera.Unity.Common.Core;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.PocketTroopers.Communication;

public class SocialConnectionsComponent : RestComponent, ISocialConnectionsComponent
{
    public SocialConnectionsComponent(IRestClient webClient)
        : base(webClient)
    {

    }

    public IAsyncOperation<JoinGroupEventArgs, ResponseErrorEventArgs> GetJoinVKGroupReward(string groupId)
    {
        Logger.Log(string.Format("Execute Join Group operation."), LogTag.NETWORKING);

        return new JoinGroupOperation(WebClient, groupId);
    }
}
