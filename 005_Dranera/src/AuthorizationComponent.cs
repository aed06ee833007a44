/*
 * Starts sign-in requests. Each public method writes a networking log line and returns a new
 * operation object built on the WebClient inherited from RestComponent, typed with its success and
 * error event data. Login and Registration each have a plain and a VK overload. The component
 * holds no state beyond the client passed to the constructor.
 */
using Dranera.Unity.Common.Networking;
using Dranera.Unity.Common.Networking.Rest;
using Dranera.Unity.Common.Core;

public sealed class AuthorizationComponent : RestComponent, IAuthorizationComponent
{
    public AuthorizationComponent(IRestClient webClient)
        : base(webClient)
    {

    }

    public IAsyncOperation<LoginSucceededEventArgs, ResponseErrorEventArgs> Login(LoginData data)
    {
        // The log line reads data.GameConfigurationStorage.ConfigVersion, so a null data or
        // GameConfigurationStorage throws here before any operation is built.
        Logger.Log(string.Format("Execute LOGIN operation. Params: deviceId: {0}, Config version: {1}", data.DeviceId, data.GameConfigurationStorage.ConfigVersion), LogTag.NETWORKING);

        return new LoginOperation(this.WebClient, data);
    }

    /// <summary>
    /// The overload is chosen by static type: a VKLoginData held in a LoginData variable goes to
    /// the plain Login and builds a LoginOperation.
    /// </summary>
    public IAsyncOperation<LoginSucceededEventArgs, ResponseErrorEventArgs> Login(VKLoginData data)
    {
        Logger.Log(string.Format("Execute VK LOGIN operation. Params: deviceId: {0}, Config version: {1}", data.DeviceId, data.GameConfigurationStorage.ConfigVersion), LogTag.NETWORKING);

        return new VKLoginOperation(this.WebClient, data);
    }

    public IAsyncOperation<RegistrationSucceededEventArgs, ResponseErrorEventArgs> Registration(RegistrationData data)
    {
        Logger.Log(string.Format("Execute REGISTRATION operation. Params: deviceId: {0}; armyName: {1}; Country: {2}", data.DeviceId, data.ArmyName, data.Country), LogTag.NETWORKING);

        return new RegistrationOperation(WebClient, data);
    }

    public IAsyncOperation<RegistrationSucceededEventArgs, ResponseErrorEventArgs> Registration(VKRegistrationData data)
    {
        Logger.Log(string.Format("Execute VK REGISTRATION operation. Params: deviceId: {0}; armyName: {1}; Country: {2}", data.DeviceId, data.ArmyName, data.Country), LogTag.NETWORKING);

        return new VKRegistrationOperation(WebClient, data);
    }

    public IAsyncOperation<PlayerResourcesOperationEventArgs, ResponseErrorEventArgs> ConnectToVkAccount(string vkAccessToken, System.Collections.Generic.IEnumerable<long> friends)
    {
        Logger.Log("Execute VK CONNECT operation.", LogTag.NETWORKING);
        return new ConnectToVKOperation(WebClient, vkAccessToken, friends);
    }
}
