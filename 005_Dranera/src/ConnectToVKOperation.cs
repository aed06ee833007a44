/*
 * Links the signed-in player to a VK account. The constructor prepares a POST to
 * /api/players/ConnectToVk whose JSON body holds the VK access token and friend ids. The overrides
 * work in pairs: each Deserialize method yields the object that the matching Get...Args method
 * casts back. Success becomes the new balance and skill points, and an error code becomes an
 * AuthorizationFailureReason.
 */
using System;
using Newtonsoft.Json;
using Dranera.Unity.Common.Networking;
using Dranera.Unity.Common.Networking.Rest;
using Dranera.PocketTroopers.Common;
using Dranera.Unity.Common;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using System.Collections.Generic;
using Dranera.Unity.Common.Core;

public class ConnectToVKOperation : AuthorizedOperation<PlayerResourcesOperationEventArgs>
{
    public ConnectToVKOperation(IRestClient webClient, string vkAccessToken, IEnumerable<long> friends)
        : base(webClient)
    {
        // The cast requires Serializer to be a JSONSerializer, otherwise it throws
        // InvalidCastException; the old TypeNameHandling is saved so it can be put back.
        var serializerSettings = ((JSONSerializer)Serializer).Settings;
        var previousTypeNameHandling = serializerSettings.TypeNameHandling;
        // With TypeNameHandling.All, Newtonsoft.Json writes type names into the body for objects
        // and collections, including the Friends sequence.
        serializerSettings.TypeNameHandling = TypeNameHandling.All;
        this.Uri = "/api/players/ConnectToVk";

        var requestDTO = new ConnectToVkRequestDTO { ClientAccessToken = vkAccessToken, Friends = friends };
        try
        {
            // Friends is enumerated here, at construction, so later changes to a lazy source
            // sequence don't reach the request body.
            Body = Serializer.Serialize(requestDTO);
        }
        finally
        {
            // Restoring in finally leaves the serializer's settings as they were for later
            // requests, even when Serialize throws.
            serializerSettings.TypeNameHandling = previousTypeNameHandling;
        }

        RestRequestType = RequestType.POST; 
        Logger.Log(string.Format("Send request to connect player's account with vk."), LogTag.NETWORKING);
    }

    protected override object DeserializeResponseOk(string responseString)
    {
        return Serializer.Deserialize<ResponseOk<PlayerResourcesDTO>>(responseString);
    }

    protected override PlayerResourcesOperationEventArgs GetSucceededArgs(ResponseOk responseOk)
    {
        var response = (ResponseOk<PlayerResourcesDTO>)responseOk;
        var playerResourcesDTO = response.Content;
        Money balance = playerResourcesDTO.Balance;
        int skillPoints = playerResourcesDTO.SkillPoints;
        Logger.Log(string.Format("Process Connect To VK operation response. Money: {0}, SkillPoints: {1}.", balance, skillPoints), LogTag.NETWORKING);

        return new PlayerResourcesOperationEventArgs(playerResourcesDTO.Balance, playerResourcesDTO.SkillPoints);
    }

    protected override object DeserializeResponseError(string responseString)
    {
        return Serializer.Deserialize<LoginResponseError>(responseString);
    }

    protected override ResponseErrorEventArgs GetFailedArgs(ResponseError responseError, ResponseErrorType errorType)
    {
        var customResponseError = (LoginResponseError)responseError;

        var loginResponseErrorData = new LoginResponseErrorData();

        // Only PlayerIsConnectedToAnotherVkAccount copies DeviceArmyName; for the other codes it
        // stays the empty string set by LoginResponseErrorData. Unhandled codes log a warning and
        // map to NotSpecified instead of throwing.
        switch (customResponseError.Code)
        {
            case ApiErrorCode.VkPlayerNeedsRelogin:
                loginResponseErrorData.FailureReason = AuthorizationFailureReason.VkPlayerNeedsRelogin;
                break;

            case ApiErrorCode.VkClientAccessTokenIsInvalid:
                loginResponseErrorData.FailureReason = AuthorizationFailureReason.InvalidVkClientAccessToken;
                break;
            case ApiErrorCode.PlayerIsConnectedToAnotherVkAccount:
                loginResponseErrorData.FailureReason = AuthorizationFailureReason.PlayerConnectedToAnotherVk;
                loginResponseErrorData.DeviceArmyName = customResponseError.DeviceArmyName;
                break;
            default:
                Logger.LogWarning(string.Format("API error code is not handled: {0}.", responseError.Code), LogTag.Ungrouped);
                loginResponseErrorData.FailureReason = AuthorizationFailureReason.NotSpecified;
                break;
        }
        return new ResponseErrorEventArgs<LoginResponseErrorData>(errorType, loginResponseErrorData, responseError.Message);
    }
}
