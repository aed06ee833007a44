/*
 * Social connection component whose GetJoinGroupReward always throws NotImplementedException
 * instead of building an operation. Callers must not request a group reward through it.
 */
using System;

using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;

public class GameCenterSocialConnectionComponent : SocialConnectionComponent
{
  public GameCenterSocialConnectionComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
    : base(webClient, operationsFailureHandler, offersSynchronizationHandler)
  {
  }

  public override IAsyncOperation<JoinGroupEventArgs> GetJoinGroupReward(string groupId)
  {
    throw new NotImplementedException("Game center does not contain join group functionality.");
  }
}
