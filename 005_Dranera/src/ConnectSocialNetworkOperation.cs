/*
 * Builds an OAuth connect request from SocialConnectData and sends it as a POST. A successful
 * reply becomes SocialNetworkConnectEventArgs with the balance, the skill points, the connection's
 * internal id and its groups. Failures go through a matching pair of overrides:
 * DeserializeResponseError reads the error body as SocialConnectResponseError, and GetFailedArgs
 * casts back to that type when it wraps the error for listeners.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Links a social account to the player with a POST of its id, token and friends. A refusal is
/// read as a SocialConnectResponseError, which names the armies the accounts belong to.
/// </summary>
public class ConnectSocialNetworkOperation : AuthorizedOperation<SocialNetworkConnectEventArgs> {
    public ConnectSocialNetworkOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, SocialConnectData data, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.POST;
        // data.AccessToken is sent under the DTO name ClientAccessToken. The body is serialized
        // once here, so changes made to data afterwards are not sent.
        Body = Serializer.Serialize(new OAuthConnectRequestDTO { SocialId = data.SocialId, ClientAccessToken = data.AccessToken, Friends = data.Friends });
    }

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<SocialConnectResponseDTO>);
    }

    protected override SocialNetworkConnectEventArgs GetSucceededArgs(ResponseOk responseOk) {
        var response = ((ResponseOk<SocialConnectResponseDTO>)responseOk).Content;
        Logger.Log($"Process social network connect operation response. Social id: {response.SocialConnection.InternalId}", "NETWORKING");

        return new SocialNetworkConnectEventArgs(response.Balance, response.SkillPoints, response.SocialConnection.InternalId, response.SocialConnection.Groups);
    }

    protected override object DeserializeResponseError(string responseString) {
        // Returns the derived error type so that the cast in GetFailedArgs succeeds; a plain
        // ResponseError here would make that cast throw.
        return Serializer.Deserialize<SocialConnectResponseError>(responseString);
    }

    protected override ResponseErrorEventArgs GetFailedArgs(ResponseError responseError, ResponseErrorType errorType) {
        return new ResponseErrorEventArgs<SocialConnectResponseError>(errorType, (SocialConnectResponseError)responseError, responseError.Message);
    }
}
