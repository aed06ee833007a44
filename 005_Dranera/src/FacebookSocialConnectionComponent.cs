/*
 * Builds a JoinGroupOperation for a Facebook group and returns it without sending it. The group id
 * is placed in the joinFacebookGroup path and is also passed to the operation. The caller must
 * start the returned operation.
 */
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;

public class FacebookSocialConnectionComponent : SocialConnectionComponent
{
  public FacebookSocialConnectionComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
    : base(webClient, operationsFailureHandler, offersSynchronizationHandler)
  {
  }

  public override IAsyncOperation<JoinGroupEventArgs> GetJoinGroupReward(string groupId)
  {
    Logger.Log(string.Format("Create Join Facebook Group operation. Facebook group id: {0}", groupId), LogTag.NETWORKING);

    string url = Game.ServerUrl + "/api/social/joinFacebookGroup/{0}";
    // With groupId "12345" the URL becomes ServerUrl followed by
    // /api/social/joinFacebookGroup/12345.
    string parametrizedUrl = string.Format(url, groupId);
    var operation = new JoinGroupOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, groupId, parametrizedUrl);
    return operation;
  }
}
