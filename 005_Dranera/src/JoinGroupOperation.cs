/*
 * Sends a PUT to the given url and turns the server's reply into JoinGroupEventArgs for the group
 * this operation was built with. The two overrides tell the base type which reply type to expect
 * and how to turn that reply into event arguments.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Collects the reward for joining a social network group with a PUT; the answer is the player's
/// new balance.
/// </summary>
public sealed class JoinGroupOperation : AuthorizedOperation<JoinGroupEventArgs> {
    /// <summary>
    /// Kept only to be logged and passed back in the result; this class puts it in no request body.
    /// </summary>
    private readonly string groupId;

    public JoinGroupOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string groupId, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        this.groupId = groupId;
        RestRequestType = RequestType.PUT;
    }

    protected override Type GetResponseOkObjectType() {
        // Must match the cast in GetSucceededArgs, or that cast throws InvalidCastException.
        return typeof(ResponseOk<PlayerResourcesDTO>);
    }

    protected override JoinGroupEventArgs GetSucceededArgs(ResponseOk responseOk) {
        var resources = ((ResponseOk<PlayerResourcesDTO>)responseOk).Content;
        Logger.Log($"Process join group operation response. Group id: {groupId}", "NETWORKING");

        // Only the balance and the skill points of the resources are passed on.
        return new JoinGroupEventArgs(groupId, resources.Balance, resources.SkillPoints);
    }
}
