/*
 * Builds the two REST operations for VIP missions and returns them without sending them.
 * InitiateMission appends the mission id to the initiate path. ContinueMission uses the continue
 * path and passes the default target pairs to ContinueBattleOperation. Both reuse the component's
 * web client, failure handler and offers handler.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;

public sealed class VipMissionsComponent : MissionComponent, IMissionComponent, IVipMissionsComponent
{
  public VipMissionsComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
    : base(webClient, operationsFailureHandler, offersSynchronizationHandler)
  {
  }

  public override ContinueBattleOperation ContinueMission(IEnumerable<KeyValuePair<SoldierIdentity, SoldierIdentity>> defaultTargets)
  {
    Logger.Log(string.Format("Create continue VIP daily mission."), LogTag.NETWORKING);

    string url = Game.ServerUrl + "/api/battles/vip/continue";
    var operation = new ContinueBattleOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, url, defaultTargets);
    return operation;
  }

  public InitiateVipMissionOperation InitiateMission(string missionId)
  {
    Logger.Log(string.Format("Create initiate VIP daily mission."), LogTag.NETWORKING);

    string url = Game.ServerUrl + "/api/battles/vip/initiate/{0}";
    // A mission id of m7 gives ServerUrl followed by /api/battles/vip/initiate/m7.
    string parametrizedUrl = string.Format(url, missionId);
    var operation = new InitiateVipMissionOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, parametrizedUrl);
    return operation;
  }
}
