/*
 * Empties the strong box through an authorized PUT to the given url. On success the reply is cast
 * to a strong-box operation result and turned into CleanStrongBoxEventArgs.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Empties the strong box into the player's balance with a PUT.
/// </summary>
public sealed class CleanStrongBoxOperation : AuthorizedOperation<CleanStrongBoxEventArgs> {
    public CleanStrongBoxOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.PUT;
    }

    protected override Type GetResponseOkObjectType() {
        // Must stay in step with the cast in GetSucceededArgs, or that cast fails.
        return typeof(ResponseOk<StrongBoxOperationDTO>);
    }

    protected override CleanStrongBoxEventArgs GetSucceededArgs(ResponseOk responseOk) {
        var response = ((ResponseOk<StrongBoxOperationDTO>)responseOk).Content;
        Logger.Log("Process CLEAN STRONG BOX operation response.", "NETWORKING");

        // LastCollect comes from the nested StrongBox object, while balance and skill points come
        // from the top level of the reply.
        return new CleanStrongBoxEventArgs(response.StrongBox.LastCollect, response.Balance, response.SkillPoints);
    }
}
