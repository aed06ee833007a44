/*
 * Builds the login request in the constructor, choosing the DTO by the kind of LoginData, and
 * serializes it as the POST body. On success it first syncs server time, then stores any
 * configuration that was sent, then sets the auth token before it builds the event arguments.
 * Errors are read as LoginResponseError and mapped to a failure reason and the device's army name.
 */
using System;
using System.Linq;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Signs the player in (POST). A device login sends a LoginRequestDTO, a social one the request of
/// its network. On success the configuration the server sent is stored, the player's token is kept
/// in AuthorizationContext for the operations that follow, and the profile is passed on. A refusal
/// is passed on as ResponseErrorEventArgs of LoginResponseErrorData.
/// </summary>
public class LoginOperation : BasePocketTroopersOperation<LoginSucceededEventArgs>
{
    /// <summary>
    /// Kept so that GetSucceededArgs can write a received configuration into its storage.
    /// </summary>
    private readonly LoginData data;

    public LoginOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, LoginData data, string url)
        : base(webClient, operationsFailureHandler, url)
    {
        this.data = data;
        RestRequestType = RequestType.POST;
        // The body is fixed here, so it carries the stored versions as they are at construction
        // time, not at send time.
        Body = Serializer.Serialize(CreateRequest(data));
    }

    protected override Type GetResponseOkObjectType()
    {
        return typeof(ResponseOk<LoginResponseDTO>);
    }

    /// <summary>
    /// Errors are read as LoginResponseError so that GetFailedArgs can get DeviceArmyName from
    /// them.
    /// </summary>
    protected override object DeserializeResponseError(string responseString)
    {
        return Serializer.Deserialize<LoginResponseError>(responseString);
    }

    protected override LoginSucceededEventArgs GetSucceededArgs(ResponseOk responseOk)
    {
        var response = ((ResponseOk<LoginResponseDTO>)responseOk).Content;
        // Server time is synchronized before anything else in the reply is handled.
        ServerTime.Synchronize(responseOk.ServerTime);
        Logger.Log(string.Format("Process LOGIN operation response. Player: {0}; config sent: {1}", response.Player.Id, response.Config != null), "NETWORKING");

        // A reply without a configuration leaves the stored one as it is.
        if (response.Config != null)
        {
            data.GameConfigurationStorage.StoreConfiguration(response.Config);
        }

        AuthorizationContext.SetToken(response.Player.AuthToken);
        return new LoginSucceededEventArgs(response.Player.ToEntity(), response.IsAccountChanged);
    }

    protected override ResponseErrorEventArgs GetFailedArgs(ResponseError responseError, ResponseErrorType errorType)
    {
        // Null when the error is not a LoginResponseError; DeviceArmyName then becomes an empty
        // string.
        var loginError = responseError as LoginResponseError;
        // Only PlayerNotFound maps to a specific reason; any other code gives NotSpecified.
        var errorData = new LoginResponseErrorData
        {
            FailureReason = responseError.Code == ApiErrorCode.PlayerNotFound ? AuthorizationFailureReason.PlayerNotFound : AuthorizationFailureReason.NotSpecified,
            DeviceArmyName = loginError != null && loginError.DeviceArmyName != null ? loginError.DeviceArmyName : string.Empty
        };

        return new ResponseErrorEventArgs<LoginResponseErrorData>(errorType, errorData, responseError.Message);
    }

    private static LoginRequestDTO CreateRequest(LoginData data)
    {
        LoginRequestDTO request;
        // Plain LoginData means a device login; SocialNetworkLoginData means a login through a
        // social network.
        var socialData = data as SocialNetworkLoginData;
        if (socialData == null)
        {
            request = new LoginRequestDTO { AccountType = AccountType.Device };
        }
        else if (socialData.AccountType == AccountType.Vkontakte)
        {
            // VK ids come as strings and are parsed to longs, so a non-numeric id or friend id
            // throws FormatException here, in the constructor.
            request = new VkLoginRequestDTO
            {
                VkInternalId = long.Parse(socialData.SocialId),
                ClientAccessToken = socialData.AccessToken,
                Friends = socialData.Friends != null ? socialData.Friends.Select(long.Parse).ToList() : null
            };
        }
        else
        {
            // Every network other than VK keeps its ids as strings.
            request = new OAuthLoginRequestDTO
            {
                AccountType = socialData.AccountType,
                SocialId = socialData.SocialId,
                ClientAccessToken = socialData.AccessToken,
                Friends = socialData.Friends
            };
        }

        // The fields shared by all three request types are set after the branch.
        var appConfiguration = ConfigurationManager<AppConfiguration>.Configuration;
        request.DeviceId = data.DeviceId;
        request.ClientConfigVersion = data.GameConfigurationStorage.ConfigVersion;
        request.PushWooshHardwareId = data.PushWooshHardwareId;
        request.BundleId = appConfiguration.Credentials.BundleIdentifier;
        request.ClientVersion = appConfiguration.Version;
        // These are the stored mission versions; LadderSummaryStorage reports -1 until it has
        // stored ladders.
        request.FarmMissionsVersion = data.MissionStorageContainer.FarmSummaryStorage.ConfigVersion;
        request.LadderMissionVersion = data.MissionStorageContainer.LadderSummaryStorage.ConfigVersion;
        return request;
    }
}
