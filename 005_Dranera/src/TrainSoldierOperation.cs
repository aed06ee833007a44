using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Starts a soldier's training with a POST. Body: the training points per base parameter, as a
/// JSON object keyed by the BaseParameter name.
/// </summary>
public sealed class TrainSoldierOperation : SoldierOperation {
    public TrainSoldierOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url, IDictionary<BaseParameter, int> distribution)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url, RequestType.POST) {
        Body = Serializer.Serialize(distribution);
    }
}
