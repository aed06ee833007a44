/*
 * The constructor serializes the request body at once from the RegistrationData, so what is sent
 * is fixed when the operation is created. The overrides give the base operation three things: the
 * type to read an OK reply as, the success arguments built from that reply, and the failure
 * arguments. GetSucceededArgs works in a fixed order. It first synchronizes ServerTime, then
 * stores any configuration sent, then stores the token, and only then builds the profile entity.
 */
using System;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Registers a new army (POST). A social registration sends the network's token and the player's
/// friends there too. On success the configuration the server sent is stored, the player's token
/// is kept in AuthorizationContext, and the new profile is passed on. A refusal is passed on as
/// AuthorizationResponseErrorEventArgs.
/// </summary>
public class RegistrationOperation : BasePocketTroopersOperation<RegistrationSucceededEventArgs>
{
    /// <summary>
    /// Kept after construction because GetSucceededArgs needs its GameConfigurationStorage once the
    /// reply arrives.
    /// </summary>
    private readonly RegistrationData data;

    public RegistrationOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, RegistrationData data, string url)
        : base(webClient, operationsFailureHandler, url)
    {
        this.data = data;
        RestRequestType = RequestType.POST;
        // Built from data as it is now; later changes to data do not alter this body.
        Body = Serializer.Serialize(CreateRequest(data));
    }

    protected override Type GetResponseOkObjectType()
    {
        // The cast in GetSucceededArgs relies on this type, so both must name the same DTO.
        return typeof(ResponseOk<RegistrationResponseDTO>);
    }

    protected override RegistrationSucceededEventArgs GetSucceededArgs(ResponseOk responseOk)
    {
        var response = ((ResponseOk<RegistrationResponseDTO>)responseOk).Content;
        // Runs before anything else in the reply is handled, so later steps see the server's
        // clock.
        ServerTime.Synchronize(responseOk.ServerTime);
        Logger.Log(string.Format("Process REGISTRATION operation response. Player: {0}", response.Player.Id), "NETWORKING");

        // A reply without Config leaves the stored configuration unchanged.
        if (response.Config != null)
        {
            data.GameConfigurationStorage.StoreConfiguration(response.Config);
        }

        AuthorizationContext.SetToken(response.Player.AuthToken);
        return new RegistrationSucceededEventArgs(response.Player.ToEntity());
    }

    protected override ResponseErrorEventArgs GetFailedArgs(ResponseError responseError, ResponseErrorType errorType)
    {
        // Every refusal gets the reason NotSpecified whatever the server reported; only errorType
        // and the message carry detail.
        return new AuthorizationResponseErrorEventArgs(errorType, AuthorizationFailureReason.NotSpecified, responseError.Message);
    }

    private static RegisterRequestDTO CreateRequest(RegistrationData data)
    {
        RegisterRequestDTO request;
        // For plain RegistrationData the as-cast yields null, which selects the base DTO without
        // social fields.
        var socialData = data as SocialNetworkRegistrationData;
        if (socialData == null)
        {
            request = new RegisterRequestDTO();
        }
        else
        {
            request = new SocialRegisterRequestDTO { ClientAccessToken = socialData.AccessToken, Friends = socialData.Friends };
        }

        // Set to Device for social registrations as well; the social token travels only in
        // ClientAccessToken.
        request.AccountType = AccountType.Device;
        request.DeviceId = data.DeviceId;
        request.ArmyName = data.ArmyName;
        request.Country = data.Country;
        request.PushWooshHardwareId = data.PushWooshHardwareId;
        request.BundleId = data.BundleId;
        request.ClientVersion = data.ClientVersion;
        return request;
    }
}
