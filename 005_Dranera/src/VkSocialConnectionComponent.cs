/*
 * Builds a JoinGroupOperation for a VK group and returns it without sending it. The group id is
 * placed in the joinVkGroup path and is also passed to the operation; the caller starts the
 * returned operation.
 */
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;

public class VkSocialConnectionComponent : SocialConnectionComponent
{
  public VkSocialConnectionComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
    : base(webClient, operationsFailureHandler, offersSynchronizationHandler)
  {
  }

  public override IAsyncOperation<JoinGroupEventArgs> GetJoinGroupReward(string groupId)
  {
    Logger.Log(string.Format("Create Join VK Group operation. Vk group id: {0}", groupId), LogTag.NETWORKING);

    string url = Game.ServerUrl + "/api/social/joinVkGroup/{0}";
    // A group id of 777 gives ServerUrl followed by /api/social/joinVkGroup/777.
    string parametrizedUrl = string.Format(url, groupId);
    var operation = new JoinGroupOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, groupId, parametrizedUrl);
    return operation;
  }
}
